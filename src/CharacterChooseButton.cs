/*
 * Button component whose click handler takes no action.
 */
using UnityEngine;
//选关地图角色选择按钮事件代码
public class CharacterChooseButton : MonoBehaviour {


	void OnClick()
	{
	}

}
