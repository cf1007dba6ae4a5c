using UnityEngine;
using System.Collections.Generic;

public class UserProfileImageManager : MonoBehaviour {

	private static UserProfileImageManager _instance;

	private Dictionary<string, Texture2D> _profiles = new Dictionary<string, Texture2D>();

	// Use this for initialization
	void Start () {
		_instance = this;
	}

	public static UserProfileImageManager GetInstance() {
		return _instance;
	}

	public bool IsHaveProfile(string fid) {
		return _profiles.ContainsKey(fid);
	}

	public Texture2D GetProfile(string fid) {
		Texture2D t;
		_profiles.TryGetValue(fid, out t);
		return t;
	}
}
