// Stand-in for Umeng analytics (Umeng.GA): records the calls and prints a line for each.
using System;
using System.Collections.Generic;

namespace Umeng
{
	public class GA
	{
		public enum PaySource { AppStore }

		public static List<string> Calls = new List<string>();

		static void Record(string call)
		{
			Calls.Add(call);
			Console.WriteLine("[umeng] " + call);
		}

		public static void Pay(double cash, PaySource source, double coin) { Record("Pay " + cash + " " + source + " " + coin); }
		public static void Use(string item, int amount, double price) { Record("Use " + item + " " + amount + " " + price); }
		public static void FinishLevel(string level) { Record("FinishLevel " + level); }
	}
}
