/*
 * Simulates a betting server for a three-card colour game with a five-card follow-up, answering
 * each request after a delay through NetworkClient.Instance callbacks. ConnectService sets the
 * starting balance, and DealService takes three stakes, deals a fresh PokerHand and pays on its
 * colour and rank. CollectService banks the last earning, and DoubleService splits the stake by a
 * percent, adds two cards and rescales the earning by the five-card rank. The services share
 * Balance, LastBet, LastEarning, MoneyValue and CurrentHand, so DoubleService needs an earlier
 * DealService to have set CurrentHand. PokerHand ranks cards by counting numbers and suits, and
 * PokerCard maps the codes 1..52 to a number and a suit.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MockServer : MonoBehaviour {

	// Singleton pattern:
	public static MockServer Instance;
	private PokerHand CurrentHand;
	private decimal Balance;
	private decimal MoneyValue;
	private decimal LastBet;
	private decimal LastEarning;

	[SerializeField]
	private bool ForceRed; // for testing

	/// <summary>
	/// Each Awake overwrites Instance, so if a scene holds more than one MockServer, the last one
	/// awakened is the one reached.
	/// </summary>
	void Awake() {
		Instance = this;
	}

	public IEnumerator ConnectService () {
		yield return new WaitForSeconds(1.0f);
		// Each connect resets Balance to 1000 and discards any earlier balance.
		Balance = 1000;
		NetworkClient.Instance.ConnectResponse(true, Balance);
	}

	public IEnumerator DealService(decimal allRed, decimal mixed, decimal allBlack) {
		yield return new WaitForSeconds(0.5f);
		// All three stakes are taken before the deal, whether or not any of them wins.
		Balance -= (allRed + mixed + allBlack);

		bool Win = false;
		decimal Multiplier = 0;
		MoneyValue = 0;
		CurrentHand = new PokerHand(true, 3);
		if (ForceRed) {
			CurrentHand.ConvertType(0);
		}

		// At most one branch pays, because ColorForThree gives 0 for all red, 1 for all black and
		// 2 for mixed. Example: allRed 10 on three red cards gives MoneyValue 20, and mixed 10 on
		// a mixed hand gives 5. LastBet keeps only the winning stake.
		if (CurrentHand.ColorForThree == 0 && allRed > 0)    { MoneyValue = allRed * 2;     LastBet = allRed; Win = true; }
		else if (CurrentHand.ColorForThree == 1 && allBlack > 0) { MoneyValue = allBlack * 2;   LastBet = allBlack; Win = true; }
		else if (CurrentHand.ColorForThree == 2 && mixed > 0)    { MoneyValue = mixed * 0.5m;   LastBet = mixed; Win = true; }

		// The rank multiplier is applied even when no colour bet won, but MoneyValue is then 0, so
		// the payout stays 0. Example: a red win of 20 with a pair becomes 80.
		switch (CurrentHand.HandValueThree) {
			case "Royale Flush!":    Multiplier = 10; break;
			case "Straight Flush!":  Multiplier = 10; break;
			case "Straight!":        Multiplier = 7;  break;
			case "Flush!":           Multiplier = 7; break;
			case "Three of a kind!": Multiplier = 10; break;
			case "Pair!":            Multiplier = 4; break;
			case "Nothing.":         Multiplier = 1; break;
		}
		MoneyValue *= Multiplier;


		// LastEarning is what CollectService adds to Balance or what DoubleService folds into
		// LastBet.
		LastEarning = MoneyValue;
		NetworkClient.Instance.DealResponse(Win, Multiplier,  CurrentHand,  MoneyValue, Balance);
	}

	internal IEnumerator CollectService () {
		// Balance is updated before the delay, so the earning is banked even if the coroutine is
		// stopped during the wait.
		Balance += LastEarning;
		LastEarning = 0;
		yield return new WaitForSeconds(1.0f);
		NetworkClient.Instance.CollectResponse(Balance);
	}

	public IEnumerator DoubleService (float Precent) {
		decimal Multiplier = 0;
		yield return new WaitForSeconds(1.0f);
		decimal DecimalPrecent = System.Convert.ToDecimal(Precent);
		LastBet += LastEarning;
		// Example: with Precent 0.25, LastBet 10 and LastEarning 20, LastBet becomes 30, Balance
		// gains 22.5 and LastBet drops to 7.5.
		Balance += (1 - DecimalPrecent) * LastBet;
		LastBet *= DecimalPrecent;
		// The two new cards never repeat the cards already held, because AddTwoCards removes their
		// 1..52 codes from the pool.
		CurrentHand.AddTwoCards();
		if (ForceRed) {
			CurrentHand.ConvertType(0);
		}
		bool Win = true;
		// "Nothing." is the only rank that reports a loss, and its multiplier of 0 zeroes
		// MoneyValue.
		switch (CurrentHand.HandValueFive) {
			case "Royale Flush!":    Multiplier = 500; break;
			case "Straight Flush!":  Multiplier = 100; break;
			case "Four of a kind!":  Multiplier = 50; break;
			case "Full House!":      Multiplier = 40; break;
			case "Straight!":        Multiplier = 25; break;
			case "Flush!":           Multiplier = 24; break;
			case "Three of a kind!": Multiplier = 6;  break;
			case "Two Pairs!":       Multiplier = 4;  break;
			case "Pair!":            Multiplier = 1;  break;
			case "Nothing.":         Multiplier = 0;  Win = false; break;
		}
		// MoneyValue still holds the deal payout at this point, so it is scaled again. Example: 80
		// with a flush becomes 1920.
		MoneyValue *= Multiplier;


		LastEarning = MoneyValue;
		NetworkClient.Instance.DoubleResponse(Win, Multiplier, CurrentHand, MoneyValue, Balance);
	}
}

/// <summary>
/// Holds a list of cards and ranks it; the three-card rank checks straight, flush, three of a kind
/// and pair, and the five-card rank adds four of a kind, full house and two pairs.
/// </summary>
public class PokerHand {
	public List<PokerCard> Cards = new List<PokerCard>();

	/// <summary>
	/// A random hand draws Amount distinct codes from 1..52 without replacement; otherwise the
	/// given list is used as it is.
	/// </summary>
	public PokerHand(bool isRandom = true, int Amount = 3, List<PokerCard> cards = null) {
		if (isRandom) {
			cards = new List<PokerCard>();
			List<int> AllValues = new List<int>();
			for (int i = 1; i < 53; i++) { AllValues.Add(i); }
			for (int i = 0; i < Amount; i++) {
				int RandRange = Random.Range(0, AllValues.Count);
				cards.Add(new PokerCard(false, AllValues[RandRange]));
				AllValues.RemoveAt(RandRange);
			}
			Cards = cards;
		} else {
			Cards = cards;
		}
	}

	public string HandValueThree {
		get {
			// The order of the checks sets priority, so a straight that is also a flush is never
			// reported as a plain straight.
			if (isStraight() && isFlush())	return "Straight Flush!";
			else if (isStraight())		  	return "Straight!";
			else if (isFlush())				return "Flush!";
			else if (isThreeOfAKind())		return "Three of a kind!";
			else if (isPair())             	return "Pair!";
			else								  	return "Nothing.";
		}
	} 

	/// <summary>
	/// Full house depends on isPair looking for a count of exactly 2, so a triple alongside a
	/// separate pair matches, while a triple on its own does not.
	/// </summary>
	public string HandValueFive {
		get {
			// A straight flush that holds both a King and an Ace runs from 10 to the Ace, in
			// whatever order the cards were dealt: the royal case.
			if (isStraight() && isFlush()) return (Cards.Exists(c => c.Number == 13) && Cards.Exists(c => c.Number == 1) ? "Royale Flush!" : "Straight Flush!");
			else if (isFourOfAKind())    return "Four of a kind!";
			else if (isThreeOfAKind() && isPair()) return "Full House!";
			else if (isStraight())       return "Straight!";
			else if (isFlush())          return "Flush!";
			else if (isThreeOfAKind())   return "Three of a kind!";
			else if (isTwoPairs())       return "Two Pairs!";
			else if (isPair())           return "Pair!";
			else						 return "Nothing.";
		}
	}

	/// <summary>
	/// Returns the shared colour of the first three cards (0 or 1), or 2 if any of them differ;
	/// cards after the third are ignored.
	/// </summary>
	public int ColorForThree {
		get {
			int Color = Cards[0].Color;
			for (int i = 1; i < 3; i++) if (Color != Cards[i].Color) return 2;
			return Color;
		}
	} 

	/// <summary>
	/// Same as ColorForThree but over the first five cards, so the hand needs at least five cards
	/// before this is read.
	/// </summary>
	public int ColorForFive {
		get {
			int Color = Cards[0].Color;
			for (int i = 1; i < 5; i++) if (Color != Cards[i].Color) return 2;
			return Color;
		}
	}

	private bool isFlush(){
		int Type = Cards[0].Type;
		for (int i = 1; i < Cards.Count; i++) {
			if (Cards[i].Type != Type) return false; 
		}
		return true;
	}

	/// <summary>
	/// An Ace may sit at either end: after a King (high) or below a Two (low), and only one Ace
	/// may close it. The order of the compares depends on the descending sort, which puts the
	/// Aces last and the card above them at OrderedList.Count - 2.
	/// </summary>
	private bool isStraight(){
		// Compare holds the previous number, and each next card must be exactly one lower.
		// Example: 9,8,7,6,5 passes, and 9,8,6,5,4 fails at the 6.
		var OrderedList = Cards.OrderByDescending(a => a.Number).ToList();
		int Compare = OrderedList[0].Number;
		for (int i = 1; i < OrderedList.Count; i++) {
			// The first Ace passes if the top card is a King, the bottom card is a King, or the
			// card just above the last is a Two. Example: K,Q,J,10,A passes on the King, and
			// 5,4,3,2,A passes on the Two. A second Ace falls to the else branch and fails.
			if (OrderedList[i].Number == 1 && Compare != 1) {
				if (OrderedList[0].Number != 13 && OrderedList[OrderedList.Count - 1].Number != 13 && OrderedList[OrderedList.Count - 2].Number != 2) {
					return false;
				}
			} else if (Compare - 1 != OrderedList[i].Number) {
				return false;
			} 
			Compare = OrderedList[i].Number;
		}
		return true;
	}

	/// <summary>
	/// Counts the cards of each number and reports whether any number appears exactly four times.
	/// </summary>
	private bool isFourOfAKind() {
		Dictionary<int, int> Values = new Dictionary<int, int>();
		for (int i = 0; i < Cards.Count; i++) {
			if (Values.ContainsKey(Cards[i].Number)) {
				Values[Cards[i].Number]++;
			} else {
				Values[Cards[i].Number] = 1;
			}
		}
		for (int i = 0; i < Values.Count; i++) {
			if (Values[Values.Keys.ElementAt(i)] == 4) return true;
		}
		return false;
	}

	/// <summary>
	/// Matches only a count of exactly three, so four of a kind is not counted as three of a kind.
	/// </summary>
	private bool isThreeOfAKind() {
		Dictionary<int, int> Values = new Dictionary<int, int>();
		for (int i = 0; i < Cards.Count; i++) {
			if (Values.ContainsKey(Cards[i].Number)) {
				Values[Cards[i].Number]++;
			} else {
				Values[Cards[i].Number] = 1;
			}
		}
		for (int i = 0; i < Values.Count; i++) {
			if (Values[Values.Keys.ElementAt(i)] == 3) return true;
		}
		return false;
	}

	/// <summary>
	/// Matches only a count of exactly two, so a triple on its own is not treated as a pair.
	/// </summary>
	private bool isPair() {
		Dictionary<int, int> Values = new Dictionary<int, int>();
		for (int i = 0; i < Cards.Count; i++) {
			if (Values.ContainsKey(Cards[i].Number)) {
				Values[Cards[i].Number]++;
			} else {
				Values[Cards[i].Number] = 1;
			}
		}
		for (int i = 0; i < Values.Count; i++) {
			if (Values[Values.Keys.ElementAt(i)] == 2) return true;
		}
		return false;
	}

	/// <summary>
	/// True only when exactly two numbers each appear exactly twice.
	/// </summary>
	private bool isTwoPairs() {
		Dictionary<int, int> Values = new Dictionary<int, int>();
		for (int i = 0; i < Cards.Count; i++) {
			if (Values.ContainsKey(Cards[i].Number)) {
				Values[Cards[i].Number]++;
			} else {
				Values[Cards[i].Number] = 1;
			}
		}
		int HowManyPairs = 0;
		for (int i = 0; i < Values.Count; i++) {
			if (Values[Values.Keys.ElementAt(i)] == 2) HowManyPairs++;
		}
		if (HowManyPairs == 2) return true;
		return false;
	}

	public void AddTwoCards() {
		List<int> AllValues = new List<int>();
		for (int i = 1; i < 53; i++) { AllValues.Add(i); }
		for (int i = 0; i < Cards.Count; i++) {
			// Rebuilds each held card's code as Number + Type*13, the inverse of PokerCard's
			// mapping. Example: the Queen of Clubs is 12 + 2*13 = 38.
			AllValues.Remove(Cards[i].Number + (Cards[i].Type * 13));
		}
		for (int i = 0; i < 2; i++) {
			int RandRange = Random.Range(0, AllValues.Count);
			Cards.Add(new PokerCard(false, AllValues[RandRange]));
			AllValues.RemoveAt(RandRange);
		}
	}

	public void ConvertType(int type) {
		for (int i = 0; i < Cards.Count; i++) {
			// Random.Range(0, 2) gives Type 0 or 1, both of which Color maps to 0, so the whole
			// hand turns red while each Number is kept.
			Cards[i].Type = Random.Range(0, 2); 
		}
	}
}

/// <summary>
/// Number runs 1..13, with 1 as the Ace and 13 as the King, and Type 0..3 selects the suit named in
/// Name.
/// </summary>
public class PokerCard {
	public int Number;
	public int Type;

	/// <summary>
	/// A randomized card picks its number and suit independently, so two such cards may be
	/// identical.
	/// </summary>
	public PokerCard(bool Randomized = true, int number = 0) {
		if (Randomized) {
			Number = Random.Range(1, 14);
			Type = Random.Range(0, 4);
		} else {
			// Splits a code from 1..52 into suit blocks of 13. Example: 27 gives Type 2 and Number
			// 1, the Ace of Clubs.
			if (number <= 13) Type = 0;
			else if (number <= 26) Type = 1;
			else if (number <= 39) Type = 2;
			else if (number <= 52) Type = 3;
			Number = number - (13 * Type);
		}
	}

	/// <summary>
	/// Types 0 and 1 (Hearts and Diamonds) give colour 0, and any other type gives 1.
	/// </summary>
	public int Color {
		get {
			if (Type == 0 || Type == 1) return 0;
			else return 1;
		}
	}

	public string Name {
		get {
			string name = string.Empty;

			// A number or type outside the cases leaves that part of the name empty.
			switch(Number) {
				case 1: name = "Ace "; break;
				case 2: name = "Two "; break;
				case 3: name = "Three "; break;
				case 4: name = "Four "; break;
				case 5: name = "Five "; break;
				case 6: name = "Six "; break;
				case 7: name = "Seven "; break;
				case 8: name = "Eight "; break;
				case 9: name = "Nine "; break;
				case 10: name = "Ten "; break;
				case 11: name = "Jack "; break;
				case 12: name = "Queen "; break;
				case 13: name = "King "; break;
			}

			switch(Type) {
				case 0: name += " of Hearts"; break;
				case 1: name += " of Diamonds"; break;
				case 2: name += " of Clubs"; break;
				case 3: name += " of Spades"; break;
			}
			return name;
		} 
	}
}
