// Stand-in for NGUI's UIDraggablePanel (a scrollable panel marker).
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour { }
