public partial class MiracleGlobal : UnityEngine.MonoBehaviour
{
    private sealed partial class jy : System.Collections.Generic.IEnumerator<object>, System.Collections.IEnumerator, System.IDisposable
    {
        // Properties
        object System.Collections.Generic.IEnumerator<object>.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                // erh holds what the last MoveNext yielded: null while it waits for the player,
                // then the WaitForSeconds for the hit delay.
                return this.erh;
            }
        }

        object System.Collections.IEnumerator.Current
        {
            [System.Diagnostics.DebuggerHiddenAttribute]
            get
            {
                return this.erh;
            }
        }

        // Methods
        [System.Diagnostics.DebuggerHiddenAttribute]
        public jy(int state)
        {
            // eri is the resume point: 0 is the first step, 1 polls for the player, 2 runs after
            // the hit delay, and -1 marks a step that is running or the end of the sequence.
            this.eri = state;
        }

        bool System.Collections.IEnumerator.MoveNext()
        {
            // Cases 0 and 1 break out to the shared setup after the switch. Case 2 finishes the
            // death handling and ends the sequence.
            switch (this.eri)
            {
                case 0:
                    this.eri = -1;
                    // erq is created once, on the first step, and keeps the killer name that case
                    // 2 later passes to the death tips and to jx.
                    this.erq = new MiracleGlobal.jw();
                    this.erq.ere = this.erj;
                    break;

                // Case 1 resumes after a one-frame yield made while no player existed, and runs
                // the setup check below again.
                case 1:
                    this.eri = -1;
                    break;

                case 2:
                    this.eri = -1;
                    this.erp = null;
                    // Only the local hero gets death tips, the hang controller reset and the
                    // isHeroDie flag. Other roles only play their death animation.
                    if (this.erk == Singleton<MiracleHero>.Instance.onLineRoleID)
                    {
                        MiracleGlobal.jx locals = new MiracleGlobal.jx();
                        locals.erf = this.erq;
                        locals.mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
                        if (locals.mapInfo != null)
                        {
                            bool flag = true;
                            // Tips are skipped while the trial-win UI is open or on map 317. The
                            // death flag and the animation below still run, as they also do when
                            // mapInfo is null.
                            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UITrialWin) || (locals.mapInfo.ID == 317))
                            {
                                flag = false;
                            }
                            if (flag)
                            {
                                switch (this.erm)
                                {
                                    case Proto.DeadType.DeadType_Normal:
                                    case Proto.DeadType.DeadType_CaveIn:
                                    {
                                        this.erj.ShowDeathTips(locals.mapInfo, this.erq.name);
                                        break;
                                    }
                                    // A HitOutMap death shows no tips now and instead runs
                                    // locals.erg after 2 seconds.
                                    case Proto.DeadType.DeadType_HitOutMap:
                                    {
                                        this.erj.WaitAndDo(2f, new System.Action(locals.erg));
                                        break;
                                    }
                                }
                            }
                        }
                        // The flag is set whether or not tips were shown and whether or not the
                        // map info was found.
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie = true;
                        if (MiracleGameManager.Instance.m_player != null)
                        {
                            this.erp = MiracleGameManager.Instance.m_player;
                            MiraclePlayerHangController component = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerHangController>(this.erp.gameObject);
                            component.Clear();
                            MiracleMainCharacterSkillController controller2 = this.erp.GetComponent<MiracleMainCharacterSkillController>();
                            if (controller2 != null)
                            {
                                // Each death type picks its own animation: Normal plays Die,
                                // CaveIn plays Die01, HitOutMap plays Die02. Any other type plays
                                // none.
                                switch (this.erm)
                                {
                                    case Proto.DeadType.DeadType_Normal:
                                    {
                                        controller2.Die();
                                        break;
                                    }
                                    case Proto.DeadType.DeadType_CaveIn:
                                    {
                                        controller2.Die01();
                                        break;
                                    }
                                    case Proto.DeadType.DeadType_HitOutMap:
                                    {
                                        controller2.Die02();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (Singleton<MiracleData>.Instance.roles.ContainsKey(this.erk))
                    {
                        MiracleNetRole role = Singleton<MiracleData>.Instance.roles[this.erk];
                        // A remote role is animated only if its own data already marks it dead and
                        // its model is loaded.
                        if (role.isHeroDie && Singleton<MiracleData>.Instance.rolesModel.ContainsKey(this.erk))
                        {
                            this.erp = Singleton<MiracleData>.Instance.rolesModel[this.erk];
                            MiraclePlayerSkillController controller3 = this.erp.GetComponent<MiraclePlayerSkillController>();
                            switch (this.erm)
                            {
                                case Proto.DeadType.DeadType_Normal:
                                {
                                    controller3.Die();
                                    break;
                                }
                                case Proto.DeadType.DeadType_CaveIn:
                                {
                                    controller3.Die01();
                                    break;
                                }
                                case Proto.DeadType.DeadType_HitOutMap:
                                {
                                    controller3.Die02();
                                    break;
                                }
                            }
                        }
                    }
                    // Returning false ends the coroutine once the death has been handled.
                    return false;

                default:
                    return false;
            }
            // While there is no player object, this yields null and checks again next frame, so
            // the notice below is read only once the player exists.
            if (MiracleGameManager.Instance.m_player == null)
            {
                this.erh = null;
                this.eri = 1;
                return true;
            }
            this.erk = this.ntf.roleId;
            // erl is reset here, so a death with neither a skill id nor a pet skill id waits zero
            // seconds.
            this.erl = 0f;
            this.erm = (Proto.DeadType) this.ntf.deadType;
            this.erq.name = "";
            if (this.ntf.murder != null)
            {
                // Text 1339 is used when the killer has a role name. It becomes 1340 when that
                // name is empty and the monster's localized name is used in its place.
                int textID = 1339;
                this.erq.name = Singleton<ToolHelper>.Instance.ConvertByteToString(this.ntf.murder.roleName);
                if (string.IsNullOrEmpty(this.erq.name))
                {
                    MonsterInfo monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(this.ntf.murder.monsterInfoId);
                    this.erq.name = Singleton<MiracleLanguageManager>.Instance.GetText(monsterInfo.nameLanID);
                    textID = 1340;
                }
                // A kill record is added only while hanging, formatted with the current hang time
                // and the killer name.
                if (MiracleHangerControl.Instance.IsHanging)
                {
                    string record = Singleton<MiracleLanguageManager>.Instance.GetText(textID, MiracleHangerControl.Instance.CurTime(), this.erq.name);
                    MiracleHangerControl.Instance.AddRecordList(record);
                }
            }
            this.ern = this.ntf.skillId;
            this.ero = this.ntf.petSkillId;
            // The wait is the longest of the skill's delays; for delays of 200, 500 and 350, erl
            // ends at 500.
            if (this.ern != 0)
            {
                SkillLogic logic = InfoMgr<SkillLogic>.Instance.GetInfo(this.ern);
                for (int i = 0; (i < logic.delay.Length); i++)
                {
                    this.erl = (this.erl > logic.delay[i]) ? this.erl : logic.delay[i];
                }
            }
            // A pet skill replaces the skill delay with its hitTime, even when hitTime is shorter.
            if (this.ero != 0)
            {
                PetSkillInfo info2 = InfoMgr<PetSkillInfo>.Instance.GetInfo(this.ero);
                this.erl = info2.hitTime;
            }
            // The values are treated as milliseconds, so 500 becomes a 0.5 second wait before case
            // 2 runs.
            this.erl *= 0.001f;
            this.erh = new UnityEngine.WaitForSeconds(this.erl);
            this.eri = 2;
            return true;
        }

        [System.Diagnostics.DebuggerHiddenAttribute]
        void System.Collections.IEnumerator.Reset()
        {
            // The sequence cannot be restarted; running it again needs a new instance.
            throw new System.NotSupportedException();
        }

        void System.IDisposable.Dispose()
        {
        }
    }
}
