// Stand-in for the analytics service: Analytics.gua, set from the start, prints each event it is sent.
using System;

public class Analytics {
	public static Analytics gua = new Analytics();
	public void sendEventHit(string category, string action, string label, int value) =>
		Console.WriteLine("Analytics: " + category + " / " + action + " / " + label + " / " + value);
}
