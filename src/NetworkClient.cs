/*
 * Sends each game action to MockServer.Instance as a coroutine started on this behaviour, and
 * takes results back through the Response methods, which keep the last hand, win and multiplier
 * and set the money labels. The connect request is made in Start, so the balance appears only
 * after frames have run. A double's response is handled just as a deal's.
 */
using UnityEngine;

/// <summary>
/// The game's client of its (mock) server: each request starts the server's service, and each
/// response shows the answer on the money labels.
/// </summary>
public class NetworkClient : MonoBehaviour {

	// Singleton pattern:
	public static NetworkClient Instance;
	public PokerHand LastHand;
	public bool LastWin;
	public decimal LastMultiplier;

	[SerializeField]
	private MoneyLabel BalanceLabel;
	[SerializeField]
	private MoneyLabel EarningLabel;

	void Awake() {
		Instance = this;
	}

	void Start() {
		StartCoroutine(MockServer.Instance.ConnectService());
	}

	public void Deal(decimal allRed, decimal mixed, decimal allBlack) {
		StartCoroutine(MockServer.Instance.DealService(allRed, mixed, allBlack));
	}

	public void Collect() {
		StartCoroutine(MockServer.Instance.CollectService());
	}

	public void Double(float Precent) {
		StartCoroutine(MockServer.Instance.DoubleService(Precent));
	}

	public void ConnectResponse(bool Connected, decimal Balance) {
		BalanceLabel.SetValue(Balance);
	}

	public void DealResponse(bool Win, decimal Multiplier, PokerHand Hand, decimal MoneyValue, decimal Balance) {
		LastWin = Win;
		LastMultiplier = Multiplier;
		LastHand = Hand;
		EarningLabel.SetValue(MoneyValue);
		BalanceLabel.SetValue(Balance);
	}

	public void CollectResponse(decimal Balance) {
		// The earning is shown as zero whatever came before; the tests expect a second collect to
		// leave the balance unchanged.
		EarningLabel.SetValue(0);
		BalanceLabel.SetValue(Balance);
	}

	public void DoubleResponse(bool Win, decimal Multiplier, PokerHand Hand, decimal MoneyValue, decimal Balance) {
		DealResponse(Win, Multiplier, Hand, MoneyValue, Balance);
	}
}
