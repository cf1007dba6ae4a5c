// Stand-in for the Parse SDK's ParseInitializeBehaviour: holds the keys; the store is in memory, so nothing to connect.
using UnityEngine;

namespace Parse
{
	public class ParseInitializeBehaviour : MonoBehaviour
	{
		public string applicationID;
		public string dotnetKey;

		public virtual void Awake() { }
	}
}
