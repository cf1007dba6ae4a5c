using UnityEngine;

using Parse;

public class MyParseInitializeBehaviour: ParseInitializeBehaviour
{
	[SerializeField]
	public bool isProduction;
	[SerializeField]
	public string devApplicationID;
	[SerializeField]
	public string devDotnetKey;
	[SerializeField]
	public string prodApplicationID;
	[SerializeField]
	public string prodDotnetKey;

	public override void Awake() 
	{
		if (isProduction) {
			applicationID = prodApplicationID;
			dotnetKey = prodDotnetKey;
		} else {
			applicationID = devApplicationID;
			dotnetKey = devDotnetKey;
		}

		base.Awake ();
	}
}
