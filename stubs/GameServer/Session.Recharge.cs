// Stand-in of the game's world and game servers: the recharge state (nothing is ever charged here), the first-charge reward,
// the time-limited gift and the VIP daily gifts bought.
using System;
using Proto;

namespace GameServer
{
	public partial class Session
	{
		/// <summary>The role's recharges at world entry: none charged, the first-charge reward not taken (its button shows).</summary>
		[AtWorldEntry]
		private void SendChargeData()
		{
			CmdChargeDataNtf ntf = new CmdChargeDataNtf();
			ntf.fcRewardReceived = false;
			ntf.totalCharge = 0;
			this.Send((ushort)Net.ProtoDef.ChargeDataNtf, ntf);
		}

		/// <summary>A growth fund reward taken: no fund is ever bought here (they are sold for a recharge), so it is refused.</summary>
		[Answers((int)CmdCharge.CmdCharge_TakeGrowAwardReq)]
		private void TakeGrowAward(CmdChargeTakeGrowAwardReq req)
		{
			this.Refuse((int)ErrorCharge.ErrorCharge_NotBuy);
		}

		/// <summary>The VIP daily gifts the role bought today (none can be: they are sold for a recharge).</summary>
		[Answers(6406)]
		private void SendDailyGifts()
		{
			this.Send(6407, new CmdVipDailyGiftDataNtf());
		}

		/// <summary>
		/// The time-limited gift offered once the role has the level of a TimeLimitGiftInfo row: its end (the row's lasting
		/// time from the first offer) and whether it was bought. Sent at world entry and when the role's level changes.
		/// </summary>
		[AtWorldEntry]
		public void OfferTimeLimitGift()
		{
			TimeLimitGiftInfo gift = this.TimeLimitGift();
			if (gift == null)
			{
				return;
			}
			if (this.State.TimeLimitGiftEnd == 0)
			{
				this.State.TimeLimitGiftEnd = World.Now() + (uint)gift.lastsTime;
			}
			CmdTimeLimitGiftDataNtf ntf = new CmdTimeLimitGiftDataNtf();
			ntf.time = this.State.TimeLimitGiftEnd;
			ntf.flag = this.State.TimeLimitGiftBought ? 1u : 0u;
			this.Send((ushort)CmdLevelGift.CmdTimeLimitGift_DataNtf, ntf);
		}

		/// <summary>The highest-level TimeLimitGiftInfo row that the role's level reaches, or null.</summary>
		private TimeLimitGiftInfo TimeLimitGift()
		{
			TimeLimitGiftInfo gift = null;
			foreach (TimeLimitGiftInfo row in this.world.Table<TimeLimitGiftInfo>().Values)
			{
				if (row.triggerLevel <= this.Role.level && (gift == null || row.triggerLevel > gift.triggerLevel))
				{
					gift = row;
				}
			}
			return gift;
		}

		/// <summary>
		/// The time-limited gift bought: its price taken in its currency, its items given, the gift marked bought. Not
		/// offered, over, bought already or too little of the currency: refused, nothing taken.
		/// </summary>
		[Answers((int)CmdLevelGift.CmdTimeLimitGift_BuyReq)]
		private void BuyTimeLimitGift(CmdTimeLimitGiftBuyReq req)
		{
			TimeLimitGiftInfo gift = this.TimeLimitGift();
			if (gift == null || this.State.TimeLimitGiftBought || this.State.TimeLimitGiftEnd <= World.Now()
				|| !this.ChangeMoney(gift.moneyType, -gift.needMoney))
			{
				this.Refuse((int)ErrorActivity.ErrorActivity_NotHasItem);
				return;
			}
			this.State.TimeLimitGiftBought = true;
			this.GiveItems(gift.giftItemStr);
			this.Send((ushort)CmdLevelGift.CmdTimeLimitGift_BuyRes, new CmdTimeLimitGiftBuyRes());
			this.OfferTimeLimitGift();
		}
	}
}
