using System;

/// <summary>
/// Asks the billing store for a product; only a paid answer changes anything.
/// </summary>
public class InAppHandler {

	// Raised after a paid purchase: the gun number of a product "swobgun1".."swobgun3".
	public static event Action<int> OnEpicPurchase = delegate { };
	// Raised after a paid episode: 2 = snow, 3 = desert (the EnvironmentType index).
	public static event Action<int> OnEpisodePurchase = delegate { };

	static readonly string[] EpicProducts = { "swobgun1", "swobgun2", "swobgun3" };

	public static void PurchaseEpic(Action callback, string productId) {
		BillingStore.Purchase(productId, paid => {
			if (paid) {
				callback();
				OnEpicPurchase(Array.IndexOf(EpicProducts, productId) + 1);
			}
		});
	}

	public static void Purchase_Episode3() {
		BillingStore.Purchase("swob.epi1", paid => {
			if (paid) {
				GameConstants.PLAYER_DATA.Episode_Snow_Bought = true;
				OnEpisodePurchase((int)GameConstants.EnvironmentType.SNOW);
			}
		});
	}

	public static void Purchase_Episode4() {
		BillingStore.Purchase("swob.epi2", paid => {
			if (paid) {
				GameConstants.PLAYER_DATA.Episode_Desert_Bought = true;
				OnEpisodePurchase((int)GameConstants.EnvironmentType.DESERT);
			}
		});
	}
}
