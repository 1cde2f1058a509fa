/*
 * Decodes server replies and notifications for equipment power-on and step-up, archangel advance,
 * wings, god wings, mail and friends, and writes their results into the online hero role held by
 * the MiracleHero singleton. Each handler wraps msg.data in a MemoryStream, deserializes one Cmd
 * type with protobuf-net, updates the shared role state, and then refreshes the screen either
 * directly through a MiracleUIManager root or indirectly through MiracleEventCenter events. The
 * wing handlers share GetNewWingInfo, which swaps the cached wing and returns attribute gains, and
 * GetUIWingControl, which may return null. Both mail removal paths go through the RemoveMail
 * overloads, and mail and chat changes set dirty flags on MiracleSaveManager.
 */
using System;

using System.IO;

using System.Collections.Generic;





using UnityEngine;

using ProtoBuf;



using Proto;

using Net;



/// <summary>

/// 客戶端網絡主機，負責接收和分發消息到實際發送消息的地方。

/// </summary>

public partial class MiracleGlobal : MonoBehaviour 

{

    #region Enhance_23000

    /// <summary>
    /// Applies a power-on reply. On success the slot's level is written first, then the player info
    /// screen, if loaded, shows particles, the ticket cost and any change in the value returned by
    /// GetCurEnhance.
    /// </summary>
    private void PowerOnRes(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdEnhancePowerOnRes powerOnRes = Serializer.Deserialize<CmdEnhancePowerOnRes>(memStream);

            // Read before the reply's level is applied so that the later GetCurEnhance calls can
            // be compared against the value held before this reply.
            int beforeEnhance = Singleton<ToolHelper>.Instance.GetCurEnhance();

			// A ret of 0 is the only success case; any other value leaves role data untouched and
			// only logs.
			if (powerOnRes.ret == 0)

			{

				// pos from the reply selects the body slot; it must be a valid index into
				// bodyData.
				BodyPositionData bodyPositionData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[powerOnRes.pos];



				MiracleUIPlayerInfo playerInfoUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);



				// The level is stored before any UI checks, so the role data is updated even when
				// the player info screen is closed and nothing else runs.
				bodyPositionData.powerOnlvl = powerOnRes.powerOnLvl;



				if (null != playerInfoUI)

				{

					MiracleUIEnhanceInfo enhanceInfo = playerInfoUI.m_enhanceInfo;

					if (null != enhanceInfo)

					{

						if (enhanceInfo.m_EnhanceAppend)

						{

							enhanceInfo.m_EnhanceAppend.CreateSucParticle();

						}



						// The equipment panel is refreshed for the occupation currently shown, not
						// necessarily the role's own, and without the flag that the second
						// argument enables.
						UpdateEquipPanelInfo(Singleton<MiracleHero>.Instance.showOccupation, false);

                        // A non-zero ticket cost is shown as text 20030 formatted with that count.
                        if (powerOnRes.costTicket != 0)

                        {
                            string ShowText = Singleton<MiracleLanguageManager>.Instance.GetText(20030, powerOnRes.costTicket);

                            MiracleUIManager.Instance.OpenErrorTips(ShowText, false, true);
                        }


                        // Runs only when the current value is non-zero and differs from the one
                        // read at the start. Example: before 3 and now 4 shows the gain; before 3
                        // and now 3, or now 0, shows nothing, so no suit info is looked up for 0.
                        if (Singleton<ToolHelper>.Instance.GetCurEnhance() != 0 && beforeEnhance != Singleton<ToolHelper>.Instance.GetCurEnhance())
                        {

                            enhanceInfo.ShowParticleForAttrbute();
                            // First tip announces the new value with text 5256; the per-attribute
                            // tips follow it.
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5256, Singleton<ToolHelper>.Instance.GetCurEnhance()), true, false);
                            PowerOnSuitInfo stepUpPowerOn = InfoMgr<PowerOnSuitInfo>.Instance.GetInfo(Singleton<ToolHelper>.Instance.GetCurEnhance());
                            PowerOnSuitInfo beforePowerOn = InfoMgr<PowerOnSuitInfo>.Instance.GetInfo(beforeEnhance);
                            // Walks the new entry's attributes and reads the old entry at the same
                            // index, so both PowerOnSuitInfo rows must list attributes in the same
                            // order and be at least as long.
                            for (int i = 0; i < stepUpPowerOn.attrId.Length; i++)
                            {
                                // Each tip pairs the surface text at attrId plus 1000 with the
                                // gain; for example attrValue 150 now and 100 before passes 50,
                                // and attrShow equal to 2 selects the other display form of
                                // GetShowAttr.
                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(stepUpPowerOn.attrId[i] + 1000) + Singleton<ToolHelper>.Instance.GetShowAttr(stepUpPowerOn.attrValue[i] - beforePowerOn.attrValue[i], (stepUpPowerOn.attrShow[i] == 2 ? true : false)), true, false);

                            }

                            // The first-reach flag is set only when the current value exceeds the
                            // role's stored poweronLvl; it is never cleared here.
                            if ((Singleton<ToolHelper>.Instance.GetCurEnhance() > Singleton<MiracleHero>.Instance.OnLineHeroRole.poweronLvl))
                                Singleton<MiracleHero>.Instance.OnLineHeroRole.isFirstReach_poweron = true;
                        }

					}

				}

			}

			else

			{

				DebugUtil.LogError("PowerOnReq fail！！！");

			}

		}

	}

	#endregion



	#region Enhance_24000



	/// <summary>
	/// Forwards a step-up success to the advance control, and only while the synthesis screen is
	/// active; otherwise the reply is read and has no effect.
	/// </summary>
	private void EnhanceStepUpRes(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

            CmdEnhanceStepUpRes stepUpRes = Serializer.Deserialize<CmdEnhanceStepUpRes>(memStream);



            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISynthesis))

            {

                    // UIIsActive was checked first, so the root is used without a null check.
                    MiracleUIEquipItemStrengthManager uiEquipRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis);

                    uiEquipRoot.advanceControl.RefineSuc();

            }

		}

	}





	// The excellent attributes' refine: its new values go to the refine panel when the synthesis screen is active.
	private void EnhanceExtAttrRefineRes(NetMsg msg)
	{
		using (MemoryStream memStream = new MemoryStream(msg.data))
		{
			CmdEnhanceExtAttrRefineRes res = Serializer.Deserialize<CmdEnhanceExtAttrRefineRes>(memStream);
			if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISynthesis))
			{
				MiracleUIEquipItemStrengthManager uiEquipRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis);
				// Unlike the other refine handlers, the whole decoded reply is handed on so the
				// culture control can read the new attribute values from it.
				uiEquipRoot.advanceControl.cultureControl.RefineSuc(res);
			}
		}
	}

    #endregion



	#region Archangel_24100



	/// <summary>
	/// Same pattern as the step-up reply, but the success goes to the archangel strengthen control
	/// under the advance control.
	/// </summary>
	private void ArchangelAdvanceRes(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdArchangelAdvanceRes res = Serializer.Deserialize<CmdArchangelAdvanceRes>(memStream);





            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISynthesis))

            {

                MiracleUIEquipItemStrengthManager uiEquipRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis);

                uiEquipRoot.advanceControl.angleStreControl.RefineSuc();

            }

		}

	}





	#endregion





	

	#region 巔峰佈局

	

	

	// 获得新的翅膀属性，然后进行战斗力比较

	List<int> GetNewWingInfo(WingData newWing)

	{

		// The wire WingData is converted into the cached MiracleWingInfo form before any
		// comparison.
		MiracleWingInfo newInfo = new MiracleWingInfo();

		newInfo.Data2WingInfo(newWing);



		// The role must already hold a wing with this id; the differences below read from the
		// found entry.
		MiracleWingInfo info = Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Find(id => id.id == newWing.id);



		// 属性增加量  防御  血 攻击 气血 （针对于100% 的属性）

		int rAttr = newInfo.GetAttrValueByAttrID(1) - info.GetAttrValueByAttrID(1);

		// Each gain is new value minus old value for one attribute id; an old 120 and new 150 give
		// 30, and a drop gives a negative number.
		int pAttr = newInfo.GetAttrValueByAttrID(101) - info.GetAttrValueByAttrID(101);

		int atkAttr = newInfo.GetAttrValueByAttrID(107) - info.GetAttrValueByAttrID(107);

		int sAttr = newInfo.GetAttrValueByAttrID(109) - info.GetAttrValueByAttrID(109);



		// Callers receive the gains by position in the fixed order of ids 1, 101, 107 and 109.
		List<int> addAttr = new List<int>();

        addAttr.Add(rAttr);

        addAttr.Add(pAttr);

        addAttr.Add(atkAttr);

        addAttr.Add(sAttr);

		

		DebugUtil.Log("wing id "+newWing.id.ToString()+"   " +rAttr.ToString() + "  " + pAttr.ToString() + " " + atkAttr.ToString() + "  " + sAttr.ToString());



		// The old entry is removed and the new one appended, so the cache holds one entry per id
		// but that wing moves to the end of the list.
		Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Remove(info);

		Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Add(newInfo);

		return addAttr;

	}

	



	/// <summary>
	/// Returns the wing screen root, or null after logging an error when it is not loaded; every
	/// caller checks for null before use.
	/// </summary>
	MiracleUIWingControl GetUIWingControl()

	{

		MiracleUIWingControl ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing);

		if(ui == null)

		{

			DebugUtil.LogError("cant find MiracleUIWingControl");

			return null;

		}



		return ui;

	}







	#region Wing_18000



	/// <summary>
	/// Replaces the whole cached wing list and luck value from a list notification, then publishes
	/// an occupation-load-finished event and a wing level-up event.
	/// </summary>
	private void Wing_ListNtf(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			// Checked before deserializing, so a notification arriving before the role exists is
			// skipped entirely.
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)

				return;

			CmdWingListNtf wingListNtf = Serializer.Deserialize<CmdWingListNtf>(memStream);



			Singleton<MiracleHero>.Instance.OnLineHeroRole.wingLuckValue = wingListNtf.luckyValu;

			// Cleared before rebuilding so wings missing from the notification disappear from the
			// cache.
			Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Clear();

			for(int i = 0 ; i < wingListNtf.wing.Count ; i ++)

			{

				MiracleWingInfo info = new MiracleWingInfo();

				info.Data2WingInfo(wingListNtf.wing[i]);

				DebugUtil.Log("1801  翅膀列表通知     "+wingListNtf.wing[i].id.ToString()+"  "+wingListNtf.wing[i].level);

				Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Add(info);

			}





            // The load-finished event carries the role's own occupation; the level-up event that
            // follows has no sender and no arguments.
            MiracleEventCenter.Instance.Publish<MiracleOnMiracleTransferOccupationLoadFinishEvt>(null, new MiracleOnMiracleTransferOccupationLoadFinishEvt(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation));



            MiracleEventCenter.Instance.Publish<MiracleWingLevelUp>(null, null);

		}

	}


    /// <summary>
    /// Stores the new luck value, swaps the cached wing and passes the attribute gains and ticket
    /// count used to the wing screen if it is loaded.
    /// </summary>
    private void Wing_EnhanceRes(NetMsg msg)
	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdWingEnhanceRes enhanceRes = Serializer.Deserialize<CmdWingEnhanceRes>(memStream);





			Singleton<MiracleHero>.Instance.OnLineHeroRole.wingLuckValue = enhanceRes.luckyValue;

			// GetNewWingInfo runs before the UI lookup, so the cache is updated even when the wing
			// screen is closed.
			List<int> enhanceAttr = GetNewWingInfo(enhanceRes.wing);
			MiracleUIWingControl enhanceUI = GetUIWingControl();
			if (enhanceUI != null)
				enhanceUI.EnHanceSuc(enhanceRes.wing.id, enhanceAttr, enhanceRes.useTicketNum);

			DebugUtil.Log("1803 翅膀強化回覆     "+enhanceRes.wing.id.ToString()+"  "+enhanceRes.wing.level.ToString());

		}

	}



	private void Wing_ActiveRes(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdWingActiveRes wingActiveRes = Serializer.Deserialize<CmdWingActiveRes>(memStream);

			// The activated wing goes through the same swap as an enhance, so the wing id must
			// already be cached.
			List<int> activeAttr = GetNewWingInfo(wingActiveRes.wing);
			MiracleUIWingControl activeUI = GetUIWingControl();
			if (activeUI != null)
				activeUI.ActiveSuc(wingActiveRes.wing.id, activeAttr);

			DebugUtil.Log("1805 翅膀部件激活回覆     "+wingActiveRes.wing.id.ToString()+"  "+wingActiveRes.wing.level.ToString());



            if (activeUI != null)
                activeUI.ActiveSuc(1, null);


            // Tip 426 and the level-up event are raised whether or not the wing screen is loaded.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(426), true, false);

           MiracleEventCenter.Instance.Publish<MiracleWingLevelUp>(null, null);
        }

	}

	/// <summary>
	/// Only signals success; the wing screen reads its own state, and the level-up event is
	/// published either way.
	/// </summary>
	private void Wing_AdvanceRes(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdWingAdvanceRes wingAdvanceRes = Serializer.Deserialize<CmdWingAdvanceRes>(memStream);



			MiracleUIWingControl advanceUI = GetUIWingControl();
			if (advanceUI != null)
				advanceUI.AdvanceSuc();

            MiracleEventCenter.Instance.Publish<MiracleWingLevelUp>(null, null);
        }

	}



	/// <summary>
	/// Applies a wing change to the role named in the notification: the local player's own model,
	/// or another player's model when one is registered.
	/// </summary>
	private void Wing_UpdateNtf(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdWingUpdateNtf wingEnhanceNtf = Serializer.Deserialize<CmdWingUpdateNtf>(memStream);

			// roleId selects the branch; the local role's wing comes from its own data, while
			// other roles get a body entry built from the notification.
			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == wingEnhanceNtf.roleId)

			{


                // The wing is equipped using the role's own occupation info and its current
                // isHeroSafe flag.
                OccupationInfo occuInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);

				MiracleCharacterCustomization mainPlayerCharacterCustomization = MiracleGameManager.Instance.MainPlayerCharacterCustomization;

				mainPlayerCharacterCustomization.EquipWeaponOrWing(BodyPosition.BodyPosition_Wing, occuInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);

				MiraclePlayerAnimatorController mainPlayerAnimatorController= MiracleGameManager.Instance.MainPlayerAnimatorController;

				

				if(null != mainPlayerAnimatorController)

				{

	               // Animator and HUD are optional; each is updated only when present.
	               mainPlayerAnimatorController.HasWing = true;

	           	}

				

	           MiracleHudInfo mainPlayerHudInfo = MiracleGameManager.Instance.MainPlayerHudInfo;

	           if(null != mainPlayerHudInfo)

	           {

					// Both HUD offsets are set for the local role id so the name plate sits
					// correctly above a model that now has a wing.
					mainPlayerHudInfo.SetHasWingOffsetY(Singleton<MiracleHero>.Instance.onLineRoleID, MiracleEnumType.TargetType.ROLE);

					mainPlayerHudInfo.SetFlyOffsetY(Singleton<MiracleHero>.Instance.onLineRoleID, MiracleEnumType.TargetType.ROLE);

				}

			}

			else

			{
				// Notifications for roles without a registered model are ignored.
				if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(wingEnhanceNtf.roleId))
                {
					MiracleNetRole netRole = Singleton<MiracleData>.Instance.roles[wingEnhanceNtf.roleId];
					// The body entry is for pos 10 and carries the notified level and info id, so
					// the model can rebuild the wing from it.
					MapRoleBody bodyData = new MapRoleBody();
					bodyData.pos = 10;
					bodyData.enhancelvl = wingEnhanceNtf.level;
					bodyData.infoId = wingEnhanceNtf.id;
					Transform model = Singleton<MiracleData>.Instance.rolesModel[wingEnhanceNtf.roleId];

					// A registered but destroyed or missing model is skipped.
					if (model != null)
					{
						MiracleCharacterCustomization modelCharacterCustomization = model.GetComponent<MiracleCharacterCustomization>();
						OccupationInfo occuInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(netRole.occupation);


						modelCharacterCustomization.AddEquip(bodyData);
						modelCharacterCustomization.EquipNetRoleWeaponOrWing(BodyPosition.BodyPosition_Wing, occuInfo, netRole.isHeroSafe, true, null);

						// Components are read from that role's model, not from the game manager,
						// so the flags affect only that player.
						MiraclePlayerAnimatorController mainPlayerAnimatorController = model.gameObject.GetComponent<MiraclePlayerAnimatorController>();

						if (null != mainPlayerAnimatorController)
						{
							mainPlayerAnimatorController.HasWing = true;
						}

						MiracleHudInfo mainPlayerHudInfo = model.gameObject.GetComponent<MiracleHudInfo>();
						if (null != mainPlayerHudInfo)
						{
							mainPlayerHudInfo.SetHasWingOffsetY(netRole.roleID, MiracleEnumType.TargetType.ROLE);
							mainPlayerHudInfo.SetFlyOffsetY(netRole.roleID, MiracleEnumType.TargetType.ROLE);
						}
					}
				}

			}

		}

	}



	#endregion





	#region GodWing_21300



	/// <summary>
	/// Stores god wing level and enhance value when the role exists, shows the ticket cost when
	/// positive, and always publishes the success event, even when no role exists.
	/// </summary>
	private void GodWing_EnhanceRes(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdGodWingEnhanceRes wingEnhanceRes = Serializer.Deserialize<CmdGodWingEnhanceRes>(memStream);



			if(Singleton<MiracleHero>.Instance.OnLineHeroRole != null)

			{

				Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel = wingEnhanceRes.level;

				Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingenhancevalue = wingEnhanceRes.enhancevalue;

			}
            if (wingEnhanceRes.Ticket > 0)
            {
                // Same text id 20030 as the power-on reply, formatted with the ticket count.
                string ShowText = Singleton<MiracleLanguageManager>.Instance.GetText(20030, wingEnhanceRes.Ticket);
                MiracleUIManager.Instance.OpenErrorTips(ShowText, false, true);
            }


            MiracleEventCenter.Instance.Publish<MiracleGodWingEnhanceSucEvt>(null, new MiracleGodWingEnhanceSucEvt());

		}

	}





	/// <summary>
	/// Sets the same two god wing fields as the enhance reply, with no tip and no event.
	/// </summary>
	private void GodWingListNtf(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdGodWingListNtf wingListNtf = Serializer.Deserialize<CmdGodWingListNtf>(memStream);



			if(Singleton<MiracleHero>.Instance.OnLineHeroRole != null)

			{

				Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel = wingListNtf.level;

				Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingenhancevalue = wingListNtf.enhancevalue;

			}

		}

	}



	#endregion





	#region Mail_14000





	/// <summary>
	/// Rebuilds mail state from a list reply. Statuses are always replaced; mail bodies are stored
	/// only for ids that have a status.
	/// </summary>
	private void Mail_ListRes(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdMailListRes mailListRes = Serializer.Deserialize<CmdMailListRes>(memStream);





            // Statuses are cleared each time, so only the ids in this reply remain.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.Clear();


            if (mailListRes.mailStatus.Count > 0)
            {
                for (int i = 0; i < mailListRes.mailStatus.Count; i++)
                {
                    // Indexer assignment means a repeated mailId keeps its last status.
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus[mailListRes.mailStatus[i].mailId] = mailListRes.mailStatus[i];
                }
            }
            else
            {
                // An empty status list clears every stored mail body too.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Clear();
            }

            if (mailListRes.mail.Count > 0)
            {
                for (int i = 0; i < mailListRes.mail.Count; i++)
                {
                    // A mail with no matching status is skipped. Example: statuses for 5 and 7 and
                    // mails 5 and 9 store only mail 5.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.ContainsKey(mailListRes.mail[i].mailId))
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.ContainsKey(mailListRes.mail[i].mailId))
                        {
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas[mailListRes.mail[i].mailId] = new MyMailData(mailListRes.mail[i]);
                        }
                        else
                        {
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Add(mailListRes.mail[i].mailId, new MyMailData(mailListRes.mail[i]));
                        }
                    }
                }

                // The mail dirty flag is set only when the reply carried at least one mail.
                Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Mail, true);
            }

		}

	}





	/// <summary>
	/// Inserts or updates one incoming mail in both collections, then sets the mail dirty flag,
	/// publishes the mail state event and plays the new-mail sound.
	/// </summary>
	private void Mail_AddNtf(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdMailAddNtf _mailAddNtf = Serializer.Deserialize<CmdMailAddNtf>(memStream);



            // The status flags come from the mail itself; note that its read field maps to readed
            // on the status.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.ContainsKey(_mailAddNtf.mail.mailId))
            {
                CmdMailStatus _status = Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus[_mailAddNtf.mail.mailId];
                _status.itemGot = _mailAddNtf.mail.itemGot;
                _status.readed = _mailAddNtf.mail.read;
            }
            else
            {
                CmdMailStatus _status = new CmdMailStatus();
                _status.itemGot = _mailAddNtf.mail.itemGot;
                _status.readed = _mailAddNtf.mail.read;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.Add(_mailAddNtf.mail.mailId, _status);
            }

            // The body entry is replaced when the id exists, otherwise added, so the two
            // collections stay keyed by the same id.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.ContainsKey(_mailAddNtf.mail.mailId))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas[_mailAddNtf.mail.mailId] = new MyMailData(_mailAddNtf.mail);
            }
            else
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Add(_mailAddNtf.mail.mailId, new MyMailData(_mailAddNtf.mail));
            }



            Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Mail, true);

            MiracleEventCenter.Instance.Publish<MiracleUpdateMailAndMsgState>(null,new MiracleUpdateMailAndMsgState());
            //提示播放
            MiracleAudioManager.Instance.PlayAudio(MiracleEnumType.AudioEvent.Audio_NewMail);

		}

	}

	

	/// <summary>
	/// Removes one mail. With no role it does nothing; the dirty flag and list refresh happen only
	/// when a stored body was removed.
	/// </summary>
	void RemoveMail(ulong mailId)

	{

		if(Singleton<MiracleHero>.Instance.OnLineHeroRole == null)

			return;

		// The status entry is removed independently of the body, so an id with a status but no
		// body leaves the UI untouched.
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.ContainsKey(mailId))

			Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.Remove(mailId);



		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.ContainsKey(mailId))

		{

			Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Remove(mailId);



			Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Mail, true);

			MiracleUISocialManager ui = MiracleUIManager.Instance.GetUIRoot<MiracleUISocialManager>(MiracleEnumType.UIType.UISociality);

			if(null != ui)

			{

				ui.m_mailManager.FreshMailList();

			}

		}

	}



	/// <summary>
	/// Removes every listed id from both collections, then sets the dirty flag and refreshes the
	/// mail list once, even when the list is empty or nothing matched.
	/// </summary>
	void RemoveMail(List<ulong> mailId)

	{

		for(int i = 0 ; i < mailId.Count ; i ++)

		{

			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.ContainsKey(mailId[i]))

			{

				Singleton<MiracleHero>.Instance.OnLineHeroRole.MailDatas.Remove(mailId[i]);

			}



			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.ContainsKey(mailId[i]))

			{

				Singleton<MiracleHero>.Instance.OnLineHeroRole.MailStatus.Remove(mailId[i]);

			}

		}



		Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Mail, true);

		MiracleUISocialManager ui = MiracleUIManager.Instance.GetUIRoot<MiracleUISocialManager>(MiracleEnumType.UIType.UISociality);

		if(null != ui)

		{

			ui.m_mailManager.FreshMailList();

		}

	}



	private void Mail_RemoveNtf(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdMailRemoveNtf _mailRemoveNtf = Serializer.Deserialize<CmdMailRemoveNtf>(memStream);

			// Which RemoveMail overload runs depends on the type of the notification's mailId
			// field.
			RemoveMail(_mailRemoveNtf.mailId);

		}	

	}

	#endregion





	#region Friend_13000







	/// <summary>
	/// Rebuilds friend state from a full snapshot. Five collections are cleared and refilled;
	/// UnSendSessionList, NewSession and OnLineChats are only appended to here.
	/// </summary>
	private void FriendDataNtf(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdFriendDataNtf dataNtf = Serializer.Deserialize<CmdFriendDataNtf>(memStream);



			Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.Clear();

			Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Clear();

			Singleton<MiracleHero>.Instance.OnLineHeroRole.SessionList.Clear();

			Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Clear();

			Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Clear();

			// The blacklist is copied as sent, without duplicate checks.
			Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.AddRange(dataNtf.blacklist);



			// Friends already added are skipped, so a repeated role id appears once.
			for(int i = 0 ; i < dataNtf.friendlist.Count ; i ++)

			{

				if(!Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Contains(dataNtf.friendlist[i]))

					Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Add(dataNtf.friendlist[i]);

			}

			for(int i = 0 ; i < dataNtf.listData.Count ; i ++)

			{	

				

				// Entries in chatlist become sessions when the role's level reaches the threshold
				// from ConstData 375; below it they wait in UnSendSessionList. Example: threshold
				// 30 and level 25 sends the entry to UnSendSessionList. int.Parse throws
				// FormatException if constdata is not an integer.
				if(dataNtf.chatlist.Contains(dataNtf.listData[i].roleId))

				{
                    if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo(375).constdata))
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.SessionList.Add(dataNtf.listData[i]);
                    }
                    else
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.UnSendSessionList.Add(dataNtf.listData[i]);
                    }

				}





				// Every listData entry is indexed by role id, whether or not it is a chat session.
				Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.Add(dataNtf.listData[i].roleId, dataNtf.listData[i]);

			}

			for(int i = 0 ; i < dataNtf.request.Count ; i ++)

			{

				// Requests from roles already in the friend list are not stored as pending.
				if(!dataNtf.friendlist.Contains(dataNtf.request[i].roleId))

					Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Add(dataNtf.request[i].roleId, dataNtf.request[i]);

			}



            // Offline chats are stored only at or above the same level threshold; below it they
            // are not kept.
            if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= int.Parse(InfoMgr<ConstData>.Instance.GetInfo(375).constdata))
            {
                for (int i = 0; i < dataNtf.offChat.Count; i++)
                {
                    // A sender becomes a new session once; messages from the role itself never do.
                    if (dataNtf.offChat[i].from != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID && !Singleton<MiracleHero>.Instance.OnLineHeroRole.NewSession.Contains(dataNtf.offChat[i].from))
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.NewSession.Add(dataNtf.offChat[i].from);

                        Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Session, true);
                    }

                    // Offline messages are grouped per sender, appended after any already held for
                    // that sender.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.ContainsKey(dataNtf.offChat[i].from))
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats[dataNtf.offChat[i].from].Add(dataNtf.offChat[i]);
                    }
                    else
                    {
                        List<FriendChat> list = new List<FriendChat>();
                        list.Add(dataNtf.offChat[i]);
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.OnLineChats.Add(dataNtf.offChat[i].from, list);
                    }
                }

                // The chat dirty flag is set when offline chats arrived or when the save manager
                // reports pending chat deletion, even with no new messages.
                bool IsDeleteFriendChat = Singleton<MiracleSaveManager>.Instance.IsDeleteFriendChatMsg();
                if (dataNtf.offChat.Count > 0 || IsDeleteFriendChat)
                {
                    Singleton<MiracleSaveManager>.Instance.SetDirty(DirtyChangeType.DirtyChangeType_Chat, true);
                }
            }


		}

	}





	/// <summary>
	/// Stores an incoming friend request, publishes the mail-state and social-refresh events, plays
	/// the message sound and, when auto-accept is enabled, replies with an accept immediately.
	/// </summary>
	private void FriendAddRequestNtf(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdFriendAddRequestNtf requestNtf = Serializer.Deserialize<CmdFriendAddRequestNtf>(memStream);



			Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Add(requestNtf.req.roleId, requestNtf.req);

			MiracleEventCenter.Instance.Publish<MiracleUpdateMailAndMsgState>(null, new MiracleUpdateMailAndMsgState());

			MiracleEventCenter.Instance.Publish<MiracleFreshSocialData>(null, new MiracleFreshSocialData(0));



            //提示音

            MiracleAudioManager.Instance.PlayAudio(MiracleEnumType.AudioEvent.Audio_NewMessage);



            //自動接受好友

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnableAutoAcceptFriend)

            {

                // The auto-accept request reuses the requester's role id with agree set to true
                // and is serialized and sent right away.
                CmdFriendActionAddReq req = new CmdFriendActionAddReq();

                req.roleId = requestNtf.req.roleId;

                req.agree = true;

                byte[] data = Message<FriendActionAddReqMessage>.Instance.GetData<CmdFriendActionAddReq>(req);

                NetClient.Instance.SendData(data, true);

            }



				

		}

	}



	/// <summary>
	/// Records a new friend: adds the role id once, inserts or replaces its data, clears any
	/// pending request from it and refreshes the social views.
	/// </summary>
	private void FriendAddNtf(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdFriendAddNtf addNtf = Serializer.Deserialize<CmdFriendAddNtf>(memStream);



			if(!Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Contains(addNtf.friend.roleId))

			Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Add(addNtf.friend.roleId);

			// Existing data for the role is replaced, so the latest friend data always wins.
			if(!Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(addNtf.friend.roleId))

			{	

				Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.Add( addNtf.friend.roleId , addNtf.friend);

			}

			else

			{

	 			Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData[ addNtf.friend.roleId ] = addNtf.friend;

			}

			// The contact list and bottom bar are refreshed directly only when a pending request
			// from this role was removed.
			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.ContainsKey(addNtf.friend.roleId))

			{

				Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendRequests.Remove(addNtf.friend.roleId);

				MiracleUISocialManager ui = MiracleUIManager.Instance.GetUIRoot<MiracleUISocialManager>(MiracleEnumType.UIType.UISociality); 

                if (ui != null)
                {
                    ui.m_friendManager.FreshRecentContactorList(); 
                }

                // Both the game UI and its bottom bar may be absent, so each is checked before
                // use.
                if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UIFunctionBottom != null)
                { 
                    MiracleGameManager.Instance.GameUI.m_UIFunctionBottom.UpdateMailAndMsgState(null, null);
                }

			}



			MiracleEventCenter.Instance.Publish<MiracleFreshAddFriendList>(null, new MiracleFreshAddFriendList(addNtf.friend.roleId));



			MiracleEventCenter.Instance.Publish<MiracleFreshSocialData>(null, new MiracleFreshSocialData(1));

			// Tip 5031 is shown for every add, followed by the mail-state event.
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5031), false, false);



			MiracleEventCenter.Instance.Publish<MiracleUpdateMailAndMsgState>(null, new MiracleUpdateMailAndMsgState());

		}	

	}



	/// <summary>
	/// Applies a partial friend update. Only fields whose Specified flag is set are written, so
	/// unspecified fields keep their values; roles not in ListData are ignored and raise no event.
	/// </summary>
	private void FriendUpdateNtf(NetMsg msg)

	{

		using (MemoryStream memStream = new MemoryStream(msg.data))

		{

			CmdFriendUpdateNtf updateNtf = Serializer.Deserialize<CmdFriendUpdateNtf>(memStream);

			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData.ContainsKey(updateNtf.roleId))

			{

				FriendData friendData = Singleton<MiracleHero>.Instance.OnLineHeroRole.ListData[updateNtf.roleId];

				// Example: with only levelSpecified true, the level changes while online, name,
				// headIcon and viplevel stay as they were.
				if(updateNtf.onlineSpecified)

				{

					friendData.online = updateNtf.online;

				}

				if(updateNtf.levelSpecified)

				{

					friendData.level = updateNtf.level;

				}

				if(updateNtf.nameSpecified)

				{

					friendData.name = updateNtf.name;

				}

				if(updateNtf.headIconSpecified)

				{

					friendData.headIcon = updateNtf.headIcon;

				}



				if(updateNtf.viplevelSpecified)

				{

					// viplevel is cast to int to fit the stored friend data.
					friendData.viplevel = (int) updateNtf.viplevel;

				}



				// The event carries the updated friend data so listeners can redraw that one
				// entry.
				MiracleEventCenter.Instance.Publish<MiracleFriendUpdateNtfEvt>(null,new MiracleFriendUpdateNtfEvt(friendData));

			}



		}			

	}



	#endregion



	#endregion

}
