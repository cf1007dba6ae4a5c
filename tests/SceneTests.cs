using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SceneTests
{
	// Every button that the start shows answers a click (each in a fresh game) without an exception.
	[Fact]
	public void EveryButtonOnTheStartScreenAnswersAClick()
	{
		new Player().Run("wait 0.5");
		List<string> buttons = Engine.Objects.Where(go => go.activeInHierarchy && go.GetComponents(typeof(MonoBehaviour))
			.Any(c => c.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null))
			.Select(go => go.name).Distinct().Where(n => !n.StartsWith("Stage") || n == "Stage1").ToList();
		Assert.True(buttons.Count > 50);
		List<string> failed = new List<string>();
		foreach (string button in buttons)
		{
			Player player = new Player();
			player.Run("wait 0.5");
			Engine.Errors.Clear();
			player.Run("click " + button, "wait 1.5");
			if (Engine.Errors.Count > 0) failed.Add(button + ": " + Engine.Errors[0].Message);
		}
		Assert.Empty(failed);
	}
}
