using UnityEngine;

public class BetPanel : MonoBehaviour
{
	// Singleton pattern:
	public static BetPanel Instance;
	public decimal BetSize;

	[SerializeField]
	private SelectableChip[] Chips;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Raises the chip of that size and lowers the one selected before.
	/// </summary>
	public void SelectBet(decimal Size)
	{
		BetSize = Size;
		foreach (SelectableChip Chip in Chips)
		{
			if (Chip.BetSize == Size) Chip.SetSelected();
			else if (Chip.Selected) Chip.Deselect();
		}
	}
}
