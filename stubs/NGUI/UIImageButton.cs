// Stand-in for NGUI's UIImageButton (a button marker; clicks come as OnClick messages from the host).
using UnityEngine;

public class UIImageButton : MonoBehaviour { }
