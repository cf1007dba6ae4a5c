// Stand-in for Umeng analytics (Umeng.GA): prints a line for each call.
using System;

namespace Umeng
{
	public class GA
	{
		public enum PaySource { AppStore }

		static void Record(string call)
		{
			Console.WriteLine("[umeng] " + call);
		}

		public static void Pay(double cash, PaySource source, double coin) { Record("Pay " + cash + " " + source + " " + coin); }
		public static void Use(string item, int amount, double price) { Record("Use " + item + " " + amount + " " + price); }
		public static void FinishLevel(string level) { Record("FinishLevel " + level); }
	}
}
