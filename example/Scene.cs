/*
 * Builds the game's objects in code, adding components (which runs their Awake) and setting
 * serialized fields with Host.Wire, then drives them. Main runs two seconds of frames and prints
 * Screen; for each console line it calls Command, runs two more seconds and prints again. Screen
 * reads back the labels, last hand, chip positions and fade alphas. No frame runs inside the
 * constructor, so each behaviour's Start, such as the client's connect request, waits for the
 * first Run.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part for the game: builds its scene and wires it as loading the scene would, runs
/// its frames and turns typed commands into the clicks and keys a player would give.
/// </summary>
public class Scene {
	/// <summary>
	/// Run steps time in these; Run(2) gives about 120 frames, give or take one from float
	/// rounding.
	/// </summary>
	public const float FrameTime = 1 / 60f;
	public readonly Text Balance, Earning, Message;
	public readonly SelectableChip[] Chips;
	public readonly GameObject[] ChipImages;
	public readonly PayTablePopupUI PayTable;
	public readonly GameObject Popup;
	public readonly CanvasGroup PayTableGroup, PopupGroup;
	public readonly ScalingLabel MessageLabel;
	public readonly ShakeEffect Shaken;

	public Scene() {
		new GameObject("MockServer").AddComponent<MockServer>();
		NetworkClient Client = new GameObject("NetworkClient").AddComponent<NetworkClient>();
		// Label returns the MoneyLabel to wire and hands back its Text, which Screen and the tests
		// read.
		Host.Wire(Client, "BalanceLabel", Label("Balance", out Balance));
		Host.Wire(Client, "EarningLabel", Label("Earning", out Earning));

		AudioControl Audio = new GameObject("AudioControl").AddComponent<AudioControl>();
		Host.Wire(Audio, "Source", Audio.gameObject.AddComponent<AudioSource>());
		// Blank placeholder clips: the sounds are not in the project.
		Host.Wire(Audio, "Clips", new[] { new AudioClip { name = "fp_info_button" }, new AudioClip { name = "woosh" } });

		// Chip i and its image both sit at x = i, so the chip of 25 and its image are at (2, 0,
		// 0).
		decimal[] Sizes = { 1, 5, 25, 100 };
		ChipImages = Sizes.Select(Size => new GameObject("Image " + Size)).ToArray();
		Chips = Sizes.Select((Size, i) => Chip(Size, ChipImages[i], i)).ToArray();
		// BetPanel holds this same Chips array, which SelectBet walks to lower the chip chosen
		// before.
		Host.Wire(new GameObject("BetPanel").AddComponent<BetPanel>(), "Chips", Chips);

		PayTable = new GameObject("PayTable").AddComponent<PayTablePopupUI>();
		Host.Wire(PayTable, "m_CG", PayTableGroup = PayTable.gameObject.AddComponent<CanvasGroup>());
		// Deactivated after wiring, so the pay table starts hidden and, in the stub, gets no Start
		// or Update until it is made active.
		PayTable.gameObject.SetActive(false);

		Popup = new GameObject("Popup");
		ui_transitionFade Fader = Popup.AddComponent<ui_transitionFade>();
		Host.Wire(Fader, "m_CG", PopupGroup = Popup.AddComponent<CanvasGroup>());
		Host.Wire(Popup.AddComponent<PopupWindow>(), "Fader", Fader);

		MessageLabel = new GameObject("Message").AddComponent<ScalingLabel>();
		Host.Wire(MessageLabel, "Content", Message = MessageLabel.gameObject.AddComponent<Text>());
		Shaken = new GameObject("Shaken").AddComponent<ShakeEffect>();
	}

	static MoneyLabel Label(string Name, out Text Shown) {
		GameObject Owner = new GameObject(Name);
		MoneyLabel Money = Owner.AddComponent<MoneyLabel>();
		Host.Wire(Money, "TextValue", Shown = Owner.AddComponent<Text>());
		// The text reads $0.00 until the first response sets a value.
		Shown.text = "$0.00";
		return Money;
	}

	static SelectableChip Chip(decimal Size, GameObject Image, int Place) {
		SelectableChip Chip = new GameObject("Chip " + Size).AddComponent<SelectableChip>();
		Chip.BetSize = Size;
		Chip.transform.position = Image.transform.position = new Vector3(Place, 0, 0);
		Host.Wire(Chip, "ChipImage", Image);
		return Chip;
	}

	public static void Run(float Seconds) {
		// t grows in float steps, so Run(0.1f) gives about six frames; zero or less runs none.
		for (float t = 0; t < Seconds; t += FrameTime) Host.RunFrame(FrameTime);
	}

	public void Command(string Line) {
		// Splitting at the first space keeps the rest whole: "deal 10 20 30" gives Rest "10 20
		// 30", parsed into Deal(10, 20, 30) as the all red, mixed and all black stakes. A line
		// with no space gives an empty Rest, and fewer than three numbers, or a word that is not a
		// number, throws.
		string[] Words = Line.Trim().Split(' ', 2);
		string Rest = Words.Length > 1 ? Words[1] : "";
		switch (Words[0]) {
			case "deal":
				decimal[] Stakes = Rest.Split(' ').Select(decimal.Parse).ToArray();
				NetworkClient.Instance.Deal(Stakes[0], Stakes[1], Stakes[2]);
				break;
			case "collect": NetworkClient.Instance.Collect(); break;
			case "double": NetworkClient.Instance.Double(float.Parse(Rest)); break;
			// Matches the chip by decimal value; a size that has no chip throws from First.
			case "chip": Chips.First(c => c.BetSize == decimal.Parse(Rest)).Select(); break;
			case "paytable": PayTable.Show(); break;
			case "close": PayTable.Hide(); break;
			// Held for the next frame only, which the Run after the command delivers.
			case "enter": Host.HoldKey(KeyCode.Return); break;
			case "message": MessageLabel.ShowScaling(Rest, 2); break;
			case "hide": MessageLabel.Hide(); break;
			case "shake": Shaken.CallShake(int.Parse(Rest)); break;
			default: Console.WriteLine("unknown command: " + Line); break;
		}
	}

	public string Screen() {
		NetworkClient Client = NetworkClient.Instance;
		PokerHand Hand = Client.LastHand;
		// Before the first deal LastHand is null and the line reads just "none"; a three-card hand
		// is ranked with HandValueThree, and any other count with HandValueFive.
		string Cards = Hand == null ? "none" : string.Join(", ", Hand.Cards.Select(c => c.Name))
			+ " (" + (Hand.Cards.Count == 3 ? Hand.HandValueThree : Hand.HandValueFive) + ")";
		return "balance " + Balance.text + ", earning " + Earning.text
			+ "\ncards: " + Cards + ", win " + Client.LastWin + ", multiplier " + Client.LastMultiplier
			+ "\nchip " + BetPanel.Instance.BetSize + "; images " + string.Join(" ", ChipImages.Select(i => i.transform.position))
			+ "\npay table " + Shown(PayTable.gameObject, PayTableGroup) + "; popup " + Shown(Popup, PopupGroup)
			+ "\nmessage \"" + Message.text + "\" " + (MessageLabel.gameObject.activeSelf ? "shown" : "hidden") + ", scale " + MessageLabel.transform.localScale.x.ToString("F2")
			+ "\nshaken at " + Shaken.transform.position;
	}

	static string Shown(GameObject Object, CanvasGroup Group) {
		return (Object.activeSelf ? "shown" : "hidden") + ", alpha " + Group.alpha.ToString("F2");
	}

	public static void Main() {
		Scene Game = new Scene();
		Run(2);
		Console.WriteLine(Game.Screen());
		string Line;
		while ((Line = Console.ReadLine()) != null) {
			Game.Command(Line);
			Run(2);
			Console.WriteLine(Game.Screen());
		}
	}
}
