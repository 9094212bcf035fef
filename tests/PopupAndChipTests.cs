/*
 * Drives whole scenes: the pay table's fade together with the clip names that the stub AudioSource
 * writes to the console, the popup fading out on either Enter key, and the heights of the chips as
 * they are selected.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PopupAndChipTests {
	[Fact]
	public void PayTableFadesInAndOutWithItsSounds() {
		Scene Game = new Scene();
		TextWriter Before = Console.Out;
		StringWriter Played = new StringWriter();
		// Console output is captured so that the clip names played can be compared, and it is
		// restored before the asserts.
		Console.SetOut(Played);
		Game.PayTable.Show();
		Scene.Run(0.5f);
		Assert.Equal((true, 1f), (Game.PayTable.gameObject.activeSelf, Game.PayTableGroup.alpha));
		Game.PayTable.Hide();
		Scene.Run(0.5f);
		Console.SetOut(Before);
		Assert.Equal((false, 0f), (Game.PayTable.gameObject.activeSelf, Game.PayTableGroup.alpha));
		Assert.Equal(new[] { "fp_info_button", "woosh" }, Played.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Theory]
	[InlineData(KeyCode.Return)]
	[InlineData(KeyCode.KeypadEnter)]
	public void EnterFadesThePopupOut(KeyCode Key) {
		Scene Game = new Scene();
		Scene.Run(0.1f);
		Host.HoldKey(Key);
		Host.RunFrame(Scene.FrameTime);
		// After one frame the alpha lies strictly between full and zero, so the fade began on the
		// frame that saw the key.
		Assert.InRange(Game.PopupGroup.alpha, 0.01f, 0.99f);
		Scene.Run(0.5f);
		Assert.False(Game.Popup.activeSelf);
	}

	[Fact]
	public void SelectingAChipRaisesItAndLowersTheOneBefore() {
		Scene Game = new Scene();
		Game.Chips[1].Select();
		Scene.Run(0.5f);
		Assert.Equal((true, 5m), (Game.Chips[1].Selected, BetPanel.Instance.BetSize));
		// The selected chip's image sits 0.2 above its chip.
		Assert.Equal(0.2f, Game.ChipImages[1].transform.position.y - Game.Chips[1].transform.position.y, 3);
		Game.Chips[2].Select();
		Scene.Run(0.5f);
		Assert.False(Game.Chips[1].Selected);
		// The image of the chip chosen before drops back to y = 0.
		Assert.Equal((0f, 0.2f), (Game.ChipImages[1].transform.position.y, Game.ChipImages[2].transform.position.y));
	}
}
