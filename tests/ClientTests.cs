using System.Linq;
using UnityEngine;
using Xunit;

public class ClientTests {
	static Scene Connected() {
		Scene Game = new Scene();
		Scene.Run(1.5f);
		return Game;
	}

	// Each deal is fixed by the seed, so the test states the cards it expects.
	static Scene Dealt(int Seed, decimal Red, decimal Mixed, decimal Black) {
		Scene Game = Connected();
		Random.InitState(Seed);
		NetworkClient.Instance.Deal(Red, Mixed, Black);
		Scene.Run(1);
		return Game;
	}

	static string Cards() {
		return string.Join(", ", NetworkClient.Instance.LastHand.Cards.Select(c => c.Name));
	}

	[Fact]
	public void ConnectShowsTheBalance() {
		Assert.Equal("$1000.00", Connected().Balance.text);
	}

	[Theory]
	// A red pair on all red pays 10 * 2 * 4.
	[InlineData(1, 10, 0, 0, "King  of Hearts, Six  of Hearts, King  of Diamonds", "$990.00", "$80.00")]
	// A black straight pays nothing to all red.
	[InlineData(10, 10, 0, 0, "Jack  of Spades, King  of Clubs, Queen  of Clubs", "$990.00", "$0.00")]
	// A mixed pair pays the mixed stake 20 * 0.5 * 4.
	[InlineData(7, 10, 20, 30, "Seven  of Diamonds, Seven  of Spades, Nine  of Clubs", "$940.00", "$40.00")]
	public void DealTakesTheStakesAndPaysByColourAndRank(int Seed, decimal Red, decimal Mixed, decimal Black, string Hand, string Balance, string Earning) {
		Scene Game = Dealt(Seed, Red, Mixed, Black);
		Assert.Equal((Hand, Balance, Earning), (Cards(), Game.Balance.text, Game.Earning.text));
	}

	[Fact]
	public void CollectMovesTheEarningOntoTheBalanceOnce() {
		Scene Game = Dealt(1, 10, 0, 0);
		NetworkClient.Instance.Collect();
		Scene.Run(1.5f);
		Assert.Equal(("$1070.00", "$0.00"), (Game.Balance.text, Game.Earning.text));
		NetworkClient.Instance.Collect();
		Scene.Run(1.5f);
		Assert.Equal("$1070.00", Game.Balance.text);
	}

	[Theory]
	// A mixed pair earns 10 * 0.5 * 4 = 20; half of bet and earning (15) comes back, and three
	// Nines pay the earning times 6.
	[InlineData(31, "Nine  of Spades, Eight  of Spades, Nine  of Diamonds, Nine  of Hearts, Jack  of Hearts", "$1005.00", "$120.00", true)]
	// Mixed with no rank earns 5; half of 15 comes back, and five cards with no rank pay nothing and lose.
	[InlineData(2, "Two  of Spades, Eight  of Diamonds, Nine  of Hearts, King  of Spades, Six  of Hearts", "$997.50", "$0.00", false)]
	public void DoubleReturnsTheShareOutOfPlayAndRanksFiveCards(int Seed, string Hand, string Balance, string Earning, bool Win) {
		Scene Game = Dealt(Seed, 0, 10, 0);
		NetworkClient.Instance.Double(0.5f);
		Scene.Run(1.5f);
		Assert.Equal((Hand, Balance, Earning, Win), (Cards(), Game.Balance.text, Game.Earning.text, NetworkClient.Instance.LastWin));
	}
}
