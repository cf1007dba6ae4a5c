// Stand-in for NGUI's UIFont (a font asset reference; nothing is drawn).
using UnityEngine;

public class UIFont : MonoBehaviour { }
