using Xunit;

namespace Program.Tests
{
	public class EnumNumberTests
	{
		// Shops and costs pass a CurrencyType's number as an item id to GetRoleCurrencyOrItem.
		[Fact]
		public void CurrencyNumberReadsTheSameBalanceAsTheCurrency()
		{
			MiracleHeroRole role = new MiracleHeroRole { ticket = 11, cyanite = 22, coin = 33, stars = 44, tcystal = 55 };
			foreach (CurrencyType t in new[] { CurrencyType.CurrencyType_Ticket, CurrencyType.CurrencyType_Cyanite, CurrencyType.CurrencyType_Coin, CurrencyType.CurrencyType_Star, CurrencyType.CurrencyType_MagCyanite })
			{
				Assert.Equal(role.GetMoney(t), role.GetRoleCurrencyOrItem((int)t));
			}
		}

		// Item rows hold quality 1 for white items.
		[Fact]
		public void ColourOneShowsWhiteText()
		{
			Assert.Equal("[D9D9D9]", Singleton<ToolHelper>.Instance.GetRGBStringColor(1));
		}
	}
}
