/*
 * Checks the rank names PokerHand gives to three- and five-card hands, its colour codes, and how
 * PokerCard turns a dealt number into suit, rank and name. Hand builds each hand from dealt
 * numbers, passing false as the first constructor argument and the count of numbers as the hand
 * size.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class HandTests {
	// Cards by their dealt number: Hearts 1..13, Diamonds 14..26, Clubs 27..39, Spades 40..52.
	static PokerHand Hand(params int[] Numbers) {
		return new PokerHand(false, Numbers.Length, Numbers.Select(n => new PokerCard(false, n)).ToList());
	}

	[Theory]
	[InlineData("Straight Flush!", 2, 3, 4)]
	[InlineData("Straight!", 12, 13, 14)]
	[InlineData("Flush!", 2, 5, 9)]
	[InlineData("Three of a kind!", 7, 20, 33)]
	[InlineData("Pair!", 7, 20, 35)]
	[InlineData("Nothing.", 2, 18, 35)]
	public void HandValueThreeNamesTheRank(string Rank, params int[] Numbers) {
		Assert.Equal(Rank, Hand(Numbers).HandValueThree);
	}

	[Theory]
	[InlineData("Straight Flush!", 2, 3, 4, 5, 6)]
	[InlineData("Four of a kind!", 7, 20, 33, 46, 2)]
	[InlineData("Full House!", 7, 20, 33, 2, 15)]
	[InlineData("Straight!", 5, 19, 33, 47, 9)]
	[InlineData("Flush!", 2, 5, 9, 11, 13)]
	[InlineData("Three of a kind!", 7, 20, 33, 2, 16)]
	[InlineData("Two Pairs!", 7, 20, 2, 15, 30)]
	[InlineData("Pair!", 7, 20, 2, 16, 30)]
	[InlineData("Nothing.", 2, 17, 31, 48, 10)]
	public void HandValueFiveNamesTheRank(string Rank, params int[] Numbers) {
		Assert.Equal(Rank, Hand(Numbers).HandValueFive);
	}

	[Fact]
	public void AcesRankWhereverTheyAreDealt() {
		// The royal flush with its Ace dealt first, A-2-3-4-5 of mixed suits, and two Aces beside a King.
		Assert.Equal("Royale Flush!", Hand(1, 10, 11, 12, 13).HandValueFive);
		// 1 to 5 are Ace to Five of Hearts, so the Ace counts low in a straight flush.
		Assert.Equal("Straight Flush!", Hand(1, 2, 3, 4, 5).HandValueFive);
		// 15, 29 and 43 are the Two of Diamonds, Three of Clubs and Four of Spades, so the suits
		// mix.
		Assert.Equal("Straight!", Hand(1, 15, 29, 43, 5).HandValueFive);
		// 1 and 27 are the Aces of Hearts and Clubs, and 26 is the King of Diamonds.
		Assert.Equal("Pair!", Hand(1, 27, 26).HandValueThree);
		Assert.Equal("Pair!", Hand(1, 27, 26, 25, 24).HandValueFive);
	}

	[Fact]
	public void ColourIsRedBlackOrMixed() {
		// 0 means all red, 1 all black and 2 mixed; 1, 14 and 5 are all Hearts or Diamonds.
		Assert.Equal(0, Hand(1, 14, 5).ColorForThree);
		Assert.Equal(1, Hand(27, 40, 30).ColorForThree);
		Assert.Equal(2, Hand(1, 14, 30).ColorForThree);
		Assert.Equal(0, Hand(1, 14, 5, 20, 8).ColorForFive);
		Assert.Equal(1, Hand(27, 40, 30, 45, 50).ColorForFive);
		Assert.Equal(2, Hand(1, 14, 5, 20, 40).ColorForFive);
	}

	[Theory]
	[InlineData(1, 0, 1, "Ace  of Hearts")]
	[InlineData(14, 1, 1, "Ace  of Diamonds")]
	[InlineData(27, 2, 1, "Ace  of Clubs")]
	[InlineData(52, 3, 13, "King  of Spades")]
	public void CardNumberGivesSuitAndRank(int Dealt, int Type, int Number, string Name) {
		PokerCard Card = new PokerCard(false, Dealt);
		Assert.Equal((Type, Number, Name), (Card.Type, Card.Number, Card.Name));
	}
}
