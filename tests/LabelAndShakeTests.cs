/*
 * Tests MoneyLabel, ScalingLabel and ShakeEffect, each on a bare object built by Wired, which adds
 * the behaviour (running its Awake) and sets its one serialized field. The tests then drive them
 * with Scene.Run or with single frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's time, input and singletons are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LabelAndShakeTests {
	static T Wired<T>(string Field, Component Value) where T : MonoBehaviour, new() {
		T Behaviour = new GameObject(typeof(T).Name).AddComponent<T>();
		Host.Wire(Behaviour, Field, Value);
		return Behaviour;
	}

	[Theory]
	[InlineData(1234.5, "$1234.50")]
	[InlineData(-5, "$0.00")]
	public void MoneyLabelFadesToTheNewAmount(decimal Value, string Shown) {
		Text Amount = new GameObject("Amount").AddComponent<Text>();
		MoneyLabel Label = Wired<MoneyLabel>("TextValue", Amount);
		// This first frame runs the label's Start before the value is set.
		Scene.Run(0.1f);
		Label.SetValue(Value);
		Scene.Run(0.5f);
		Assert.Equal(Shown, Amount.text);
	}

	[Fact]
	public void ScalingLabelPulsesUntilShownOrHidden() {
		Text Content = new GameObject("Content").AddComponent<Text>();
		ScalingLabel Label = Wired<ScalingLabel>("Content", Content);
		Label.ShowScaling("Win!", 2);
		List<float> Scales = new List<float>();
		for (int i = 0; i < 60; i++) { Host.RunFrame(Scene.FrameTime); Scales.Add(Label.transform.localScale.x); }
		Assert.Equal("Win!", Content.text);
		Assert.True(Scales.Max() > 1.05f);
		// After its peak, the scale settles back to 1 within three decimals.
		Assert.Equal(1, Scales.Skip(Scales.IndexOf(Scales.Max())).Min(), 3);

		Scene.Run(0.2f);
		Label.Show("Bet");
		Scene.Run(0.5f);
		Assert.Equal(1, Label.transform.localScale.x);
		Label.Hide();
		Assert.False(Label.gameObject.activeSelf);
	}

	[Fact]
	public void ShakeMovesAndComesBackOncePerCall() {
		ShakeEffect Shaken = new GameObject("Shaken").AddComponent<ShakeEffect>();
		Shaken.transform.position = new Vector3(2, 1, 0);
		Shaken.CallShake(1);
		Scene.Run(0.1f);
		// A shake of 1 has ended, back at x = 2, within 0.1 s.
		Assert.Equal(2, Shaken.transform.position.x);

		Shaken.CallShake(3);
		float Farthest = 0;
		for (int i = 0; i < 60; i++) {
			Host.RunFrame(Scene.FrameTime);
			// The call of 5 made during the shake of 3 leaves the farthest offset at 3, and the
			// object ends at its start point.
			if (i == 0) Shaken.CallShake(5);
			Farthest = System.Math.Max(Farthest, System.Math.Abs(Shaken.transform.position.x - 2));
		}
		Assert.Equal(3, Farthest, 3);
		Assert.Equal((2f, 1f), (Shaken.transform.position.x, Shaken.transform.position.y));
	}
}
