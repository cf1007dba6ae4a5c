/*
 * Installs a process-wide certificate callback that accepts a server certificate only when SSL
 * policy reports no errors.
 */
using UnityEngine;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
 
public class UnsafeSecurityPolicy {
	public static bool Validator (object sender, X509Certificate certificate,  X509Chain chain, SslPolicyErrors policyErrors) {
		
		bool valid = policyErrors == SslPolicyErrors.None;
		if (valid) {
			Debug.Log("Validation successful!");
		}
		return valid;
	}
	
	public static void Instate () {
		Debug.Log("Validation Set validition callback");

		// Applies to later requests that go through ServicePointManager, so call this before
		// opening connections.
		ServicePointManager.ServerCertificateValidationCallback = Validator;
	}
}
