/*
 * Drives one player card in the arena list: player data, rank display, fight value, a 3D hero
 * model drawn into a texture, and buttons to inspect, challenge or view one's own formation.
 * InitPlayer fills the card and starts CreateModel, which loads the model asynchronously onto a
 * layer that a private camera renders into the texture shown by m_modelTexture. Challenges check
 * rank limits and the remaining count, then either ask the server and start the fight through the
 * owning arena, or open a shop to buy attempts. Clear tears down the model, camera and texture.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TalsaRiaSingleArePlr : MonoBehaviour
{
	//渲染使用的Camera
	public Camera m_renderCamera = null;
	//玩家头像
	public UISprite m_icon = null;
	//玩家头像边框
	public UISprite m_quality = null;
	//玩家名称
	public UILabel m_playerName = null;
	//玩家头衔
	public UISprite m_touxian = null;
	//战力
	public UILabel m_fightValue = null;
	//当前排名
	public UILabel m_ranking = null;
	public UISprite m_ranksprite = null;
	//查看阵型
	public UIButton m_seeFormation = null;
	//模型显示
	public UITexture m_modelTexture = null;
	//模型名称
	public UILabel m_modelName = null;
	//查看自己阵型按钮
	public UIButton m_selfFormation = null;

	public UIButton m_pk = null;
	//挑战次数
	public UILabel m_pkNum = null;
	//军阶
	public UIButton m_junXian = null;
	//底图
	public UISprite m_background = null;
	//模型显示底纹
	public UISprite m_modelW = null;

	//玩家信息存取
	//玩家信息
	private Player m_player = null;
	//渲染TEXTURE
	private RenderTexture m_renderTexture;
	//渲染模型
	private GameObject m_modelObj = null;
	//战斗界面
	private TalsaRiaArena m_arena = null;
	//玩家战斗次数界面
	public TalsaRiaArenaPK m_arenapk;
	//下方挑战次数
	public int m_total;
	//最大连击数
	public int m_liansheng;

	//Layer
	public static int s_layerMask = (1 << 16);
	/// <summary>
	/// Layer value passed to Helper.SetLayer for the model and to createRenderTexture for the
	/// camera mask.
	/// </summary>
	public int layerMask = (1 << 16);

	/// <summary>
	/// Holds the last hero requested by CreateModel. OnEnable uses it to rebuild the model after
	/// creating a fresh camera.
	/// </summary>
	private HeroData heroData;
	private int nLayer;

	public delegate void CallbackPk();

	// Use this for initialization
	void Start()
	{
		EventDelegate.Add(m_junXian.onClick, OpenJunXianPanel);
		// The card stays hidden until InitPlayer activates it.
		gameObject.SetActive(false);//加载预设体时不显示
	}

	/// <summary>
	/// 当被显示给用户的时候.
	/// </summary>
	void OnEnable()
	{
		// A camera is created only on the first enable or after Clear. The model is rebuilt then
		// if a hero was already chosen but no model exists.
		if (m_renderCamera == null)
		{
			GameObject cameraObj = new GameObject("Camera");
			m_renderCamera = cameraObj.AddComponent<Camera>();
			createRenderTexture(layerMask);
			if (heroData != null && m_modelObj == null)
			{
				StartCoroutine(CreateModel(heroData));
			}
		}
		// The camera is detached and placed at a fixed pose, turned 180 degrees about Y, facing
		// the model that CreateModel puts at the origin.
		m_renderCamera.transform.parent = null;
		m_renderCamera.transform.localPosition = new Vector3(-0.11196f, 0.91961f, 1.8799f);
		m_renderCamera.transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
		m_renderCamera.transform.localScale = new Vector3(1f, 1f, 1f);

	}

	void Destroy()
	{
		DestroyModel();
	}

	//战斗列表开始，获取可用的Texture
	public void SetRenderTex(int index)
	{
		// The texture comes from a global pool by index; createRenderTexture then points the
		// camera at it.
		m_renderTexture = GameMgr.global.GetRenderTex(index);
		m_modelTexture.mainTexture = createRenderTexture(layerMask);
	}

	//切换显示模型
	public void RefreshModel(int heroId)
	{
		// Returns early when the card's object has already been destroyed.
		if (!gameObject) return;
		HeroData tempHero = DataMgr.GetHero(heroId);
		if (tempHero == null)
		{
			Log.d("NoFind hero data findId = " + heroId);
			return;
		}
		//更新模型名称
		if (m_modelName != null)
			m_modelName.text = tempHero.Name;
		// A load started earlier by name is stopped first. When the object is inactive only the
		// name changes and no model is loaded.
		StopCoroutine("CreateModel");
		if (gameObject.activeSelf)
			StartCoroutine("CreateModel", tempHero);
	}

	//获取玩家UID
	public int GetPlayerUid()
	{
		// Requires InitPlayer to have run, because m_player is null before that.
		return m_player.UID;
	}

	//刷新名称
	public void RefreshName(string name)
	{
		m_playerName.text = name;
	}

	//初始化玩家界面显示
	public void InitPlayer(Player p, int index, TalsaRiaArena na, Color bColor, Color nColor, Color rColor, int heroId, bool isFirstEnterArenaPk)
	{
		gameObject.SetActive(true);

		m_player = p;
		m_arena = na;
		//设置头像
		m_icon.spriteName = p.HEADID.ToString();
		//设置玩家名称
		m_playerName.text = p.NAME;
		//设置头衔资源
		m_touxian.spriteName = p.TITLE.ToString();
		//判断是否是自己 如果是修改战力值
		if (p.UID == GameMgr.GamePlayer.UID)
		{
			// For the local player, the first entry uses GetTuiTuTotalAtk. Later entries sum the
			// arena formation via CalFightingValue, and a sum of 0 or less falls back to the
			// stored TOTALATK.
			int fightValue = 0;
			if (isFirstEnterArenaPk)
			{
				fightValue = GameMgr.GamePlayer.GetTuiTuTotalAtk();
			}
			else
			{
				fightValue = CalFightingValue();
				fightValue = fightValue > 0 ? fightValue : p.TOTALATK;
			}
			m_fightValue.text = fightValue.ToString();
		}
		else
		{
			m_fightValue.text = p.TOTALATK.ToString();
		}
		//排名小于等于3的公用王冠图
		if (p.RANK > 3)
		{
			m_ranking.gameObject.transform.parent.gameObject.SetActive(true);
			m_ranksprite.gameObject.SetActive(false);
			m_ranking.text = p.RANK.ToString();
			m_ranking.color = rColor;
		}
		else
		{
			m_ranking.gameObject.transform.parent.gameObject.SetActive(false);
			m_ranksprite.gameObject.SetActive(true);
			m_ranksprite.spriteName = string.Format("no{0}", p.RANK == 1 ? 15 : p.RANK);
			if (p.RANK == 1)
			{
				m_ranksprite.GetComponent<UIWidget>().width = 211;
				m_ranksprite.GetComponent<UIWidget>().height = 156;
				m_ranksprite.gameObject.transform.localPosition = new Vector3(-4.9f, 220.2f, 0);
			}
		}
		//设置模型
		HeroData tempHero = DataMgr.GetHero(heroId);
		if (tempHero != null)
		{
			m_modelName.text = tempHero.Name;
			StopCoroutine("CreateModel");
			StartCoroutine("CreateModel", tempHero);
		}
		EventDelegate.Add(m_seeFormation.onClick, clickSeeFormation);
		EventDelegate.Add(m_pk.onClick, click);
		EventDelegate.Add(m_selfFormation.onClick, clickSelfFormation);

		// These are the defaults for another player's card; the local player's card then gets a
		// larger rank font and hides the inspect and challenge buttons.
		m_ranking.fontSize = 35;
		m_seeFormation.gameObject.SetActive(true);
		m_selfFormation.gameObject.SetActive(true);
		m_pk.gameObject.SetActive(true);
		if (p.UID == GameMgr.GamePlayer.UID)
		{
			m_ranking.fontSize = 40;
			m_seeFormation.gameObject.SetActive(false);
			m_pk.gameObject.SetActive(false);
		}
		else
		{
			m_selfFormation.gameObject.SetActive(false);
		}
		setColor(bColor, nColor);
		// The challenge count is read from the arena PK panel, so m_arenapk must be assigned
		// before InitPlayer runs.
		SetPKValue(m_arenapk.m_cishu);
	}
	//异步创建自定义Mesh物体
	IEnumerator CreateModel(HeroData jd)
	{
		// The hero is stored before loading so OnEnable can recreate the model later, and the old
		// model is destroyed before the asynchronous load starts.
		heroData = jd;
		DestroyModel();
		AssetBundleRequest resq = DataMgr.LoadCharacterResAsync(jd.Model);
		yield return resq;

		//创建模型
		m_modelObj = Instantiate(resq.asset) as GameObject;
		//设置模型层级
		Helper.SetLayer(m_modelObj, layerMask);
		m_modelObj.transform.position = Vector3.zero;
		float scale = jd.BagScale;
		m_modelObj.transform.localScale = new Vector3(scale, scale, scale);

		Helper.ChangeTexture(m_modelObj, jd.Tex);
	}

	private void DestroyModel()
	{
		if (m_modelObj != null)
		{
			// Destroyed immediately so the old model is gone before a new one is instantiated.
			DestroyImmediate(m_modelObj);
			m_modelObj = null;
		}
	}

	/// <summary>
	/// 设置颜色
	/// </summary>
	/// <param name="bColor">玩家界面背景图底色</param>
	/// <param name="nColor">玩家名称颜色</param>
	private void setColor(Color bColor, Color nColor)
	{
		//background 玩家背景
		m_background.color = bColor;
		//modelW挑战界面底色
		if (m_modelW != null)
		{
			m_modelW.color = bColor;
		}
		//playerName玩家名称颜色
		m_playerName.color = nColor;
	}
	/// <summary>
	/// Makes m_renderTexture the camera target and limits the mask to a layer bit built from the
	/// parameter plus the PvPViewBack layer. The camera is then toggled off and on, and the same
	/// texture is returned for the UI.
	/// </summary>
	RenderTexture createRenderTexture(int nLayer)
	{
		//相机的设置最终是，在UI层级面板中显示一个3D的模型。
		m_renderCamera.enabled = true;
		//添加相机可以看到的页面
		m_renderCamera.cullingMask = 1 << nLayer | 1 << LayerMask.NameToLayer("PvPViewBack");
		m_renderCamera.targetTexture = m_renderTexture;
		m_renderCamera.enabled = false;
		m_renderCamera.enabled = true;
		return m_renderTexture;
	}
	/// <summary>
	/// 查看玩家信息
	/// </summary>
	void clickSeeFormation()
	{
		// Sends the local and viewed UIDs with type 1, refreshes m_player from the reply, then
		// opens the formation panel with the current challenge count.
		JsonData data = new JsonData();

		data["uid"] = GameMgr.GamePlayer.UID;
		data["otheruid"] = m_player.UID;
		//1为活动赏金猎人
		data["type"] = 1;
		Message.Send("showplayerinfor", data, (JsonData jsd) =>
		{
			int error = (int)jsd["error"];
			if (error == 0)
			{
				m_player.InitPlayerData(jsd);
				SeePlayerFormation(m_player, m_arenapk.m_cishu);
			}
			else
			{
				Dialog.ShowBox(DataMgr.GetString(error));
			}
		});

	}

	/// <summary>
	/// 展示玩家阵型信息面板
	/// </summary>
	/// <param name="p">玩家信息类</param>
	/// <param name="num">挑战数量</param>
	public void SeePlayerFormation(Player p, int num)
	{
		UiFormation.s_entryScene = UiFormation.entryScene.ARENA_ENEMY_FIGHT;
		TalsaRiaSeeFormationScriopt formation = TalsaRiaSeeFormationScriopt.Create(p);
		formation.ChallengeCiShu.text = string.Format(DataMgr.GetString(-2086), num);
		// The attack button challenges through clickPK. The panel is destroyed only when the
		// server accepts, because that callback runs only on error 0.
		formation.TouchAttackBtnEvent += (obj) =>
		{
			clickPK(() =>
			{
				Destroy(obj.gameObject);
			});
		};
	}

	void click()
	{
		// A challenge started from the card itself has no panel to close.
		clickPK(null);
	}
	/// <summary>
	/// 键入pk
	/// </summary>
	void clickPK(CallbackPk callback)
	{
		//只能挑战比自己排名高的玩家
		if (GameMgr.GamePlayer.RANK > 6 && GameMgr.GamePlayer.RANK < 9)
		{
			if (m_player.RANK == 1)
			{
				Dialog.ShowBox(DataMgr.GetString(-2081));
				return;
			}
		}
		else if (GameMgr.GamePlayer.RANK >= 9 && GameMgr.GamePlayer.RANK < 12)
		{
			if (m_player.RANK == 1 || m_player.RANK == 2)
			{
				Dialog.ShowBox(DataMgr.GetString(-2081));
				return;
			}
		}
		else if (GameMgr.GamePlayer.RANK >= 12)
		{
			if (m_player.RANK == 1 || m_player.RANK == 2 || m_player.RANK == 3)
			{
				Dialog.ShowBox(DataMgr.GetString(-2081));
				return;
			}
		}

		//使用获取到的挑战玩家的次数
		string num = m_pkNum.text.ToString();
		char[] chars = num.ToCharArray();
		// 0 0/3
		if (System.Int32.Parse(chars[3].ToString()) > 0)
		{
			JsonData data = new JsonData();
			//自己的UID
			data["uid"] = GameMgr.GamePlayer.UID;
			//被攻打玩家的UID
			data["otheruid"] = m_player.UID;
			//发送被挑战玩家排名
			data["rank"] = m_player.RANK;
			Message.Send("pvppkask", data, (JsonData jsd) =>
			{
				int error = (int)jsd["error"];
				if (error == 0)
				{
					if (callback != null)
						callback();

					Debug.Log("pvppkask 接口成功：");
					//更新被打玩家的阵型数据
					if (jsd.ContainsKey("heros"))
					{
						// Opponent heroes and pets are refreshed from the reply when present,
						// before the arena starts the fight with this player.
						m_player.initHero(jsd["heros"]);
					}
					if (jsd.ContainsKey("pets"))
					{
						m_player.initPet(jsd["pets"]);
					}
					//开始PVP
					m_arena.PK(m_player);

				}
				else if (error == 57)
				{
					// For error 57 the dialog is followed by a reload of the opponent list through
					// the arena PK panel.
					Dialog.ShowBox(DataMgr.GetString(error));
					m_arenapk.getpvpplayers();
				}
				else
				{
					Dialog.ShowBox(DataMgr.GetString(error));
				}
			});
		}
		else
		{
			//打开购买窗口，并向上面扣除。
			TalsaRiaShopRefeshScript shop = TalsaRiaShopRefeshScript.Create(TalsaRiaShopRefeshScript.ShowType.RefeshArena);
			shop.OnClickSureDelegateEvent += (obj) =>
			{
				//重置挑战次数
				m_arenapk.m_cishu = (int)DataMgr.Config["getJJC"];

				for (int i = 0; i < TalsaRiaArenaPK.listRoleChallenge.Count; i++)
				{
					TalsaRiaArenaPK.listRoleChallenge[i].text = string.Format(DataMgr.GetString(-2086), m_arenapk.m_cishu);
				}
				//统计金币购买竞技场挑战次数
				StatisticsScript.UseCrystalOnce(StatisticsScript.UseCrystalType.JJCAttackCount, obj.useNum);
			};
		}
	}

	/// <summary>
	/// 查看玩家自己的阵型
	/// </summary>
	void clickSelfFormation()
	{
		JsonData data = new JsonData();

		// Same request as clickSeeFormation, but the reply opens the arena's own-formation view
		// with this card's total and streak values.
		data["uid"] = GameMgr.GamePlayer.UID;
		data["otheruid"] = m_player.UID;
		//1为活动赏金猎人
		data["type"] = 1;
		Message.Send("showplayerinfor", data, (JsonData jsd) =>
		{
			int error = (int)jsd["error"];
			if (error == 0)
			{
				m_player.InitPlayerData(jsd);
				m_arena.SelfFormation(m_player, m_total, m_liansheng, this);
			}
			else
			{
				Dialog.ShowBox(DataMgr.GetString(error));
			}
		});
	}

	/// <summary>
	/// 设置挑战次数
	/// </summary>
	public void SetPKValue(int num)
	{
		// Formats the count through a localized template; clickPK later reads this text back.
		m_pkNum.text = string.Format(DataMgr.GetString(-2086), num);
	}

	public void Clear()
	{
		// Undoes what OnEnable and SetRenderTex set up: the model, the camera object and the
		// render texture.
		DestroyModel();
		if (m_renderCamera != null)
		{
			Destroy(m_renderCamera.gameObject);
			m_renderCamera = null;
		}

		m_renderTexture.Release();
	}

	private void GetResetInformation()
	{
		// Asks the server for the price of more attempts. On success it instantiates the reset-buy
		// panel as a child of this card and passes it the price, the price type and 1.
		JsonData temp = new JsonData();
		temp["uid"] = GameMgr.GamePlayer.UID;
		temp["type"] = 1;
		Message.Send("buypvptimesask", temp, (JsonData jsd) =>
		{
			int error = (int)jsd["error"];
			if (error == 0)
			{
				Debug.Log("buypvptimesask 接口 成功 竞技场~");
				int price = (int)jsd["price"];
				int pricetype = (int)jsd["pricetype"];
				GameObject obj = (GameObject)Instantiate(Resources.Load("UIs/Arena/Prefabs/ResetBuyPanel"));
				obj.transform.parent = gameObject.transform;
				obj.transform.localScale = Vector3.one;
				TalsaRiaResetBuyPanel panel = obj.GetComponent<TalsaRiaResetBuyPanel>();
				panel.initHandle(price, pricetype, 1);
			}
			else
			{
				Dialog.ShowBox(DataMgr.GetString(error));
			}
		});
	}

	/// <summary>
	/// 计算战斗力.不带连击
	/// </summary>
	/// <returns></returns>
	private int CalFightingValue()
	{
		// Sums fight capacity over the arena formation. Hero ids found in the hero bag use it,
		// other ids found in the pet bag use that, and ids found in neither are skipped.
		int fightValue = 0;
		//初始化战斗伙伴信息。
		for (int i = 0; i < GameMgr.GamePlayer.JJCBattledFormation.Count; i++)
		{
			int styleId = GameMgr.GamePlayer.JJCBattledFormation[i];
			if (DataMgr.GetItemType(styleId) == ItemType.Hero && GameMgr.GamePlayer.Bag_heroes.ContainsKey(styleId))
			{
				fightValue += GameMgr.GamePlayer.Bag_heroes[styleId].GetFightCapacity();
			}
			else if (GameMgr.GamePlayer.Bag_pets.ContainsKey(styleId))
			{
				fightValue += GameMgr.GamePlayer.Bag_pets[styleId].GetFightCapacity();
			}
		}
		return fightValue;
	}

	/// <summary>
	/// 计算战斗力.带连击
	/// </summary>
	/// <returns></returns>
	private int CalComboFightingValue()
	{
		// Maps a combo skill id to the members of that combo. A combo counts only if every partner
		// id is in the arena formation, and each skill id is added once.
		Dictionary<int, List<Hero>> tempDic = new Dictionary<int, List<Hero>>();
		for (int i = 0; i < GameMgr.GamePlayer.JJCBattledFormation.Count; i++)
		{
			Hero temp = null;
			int objId = GameMgr.GamePlayer.JJCBattledFormation[i];
			if (DataMgr.GetItemType(objId) == ItemType.Hero && GameMgr.GamePlayer.Bag_heroes.ContainsKey(objId))
			{
				temp = GameMgr.GamePlayer.Bag_heroes[objId];
			}
			else if (GameMgr.GamePlayer.Bag_pets.ContainsKey(objId))
			{
				temp = GameMgr.GamePlayer.Bag_pets[objId];
			}
			if (temp != null && temp.comboHeroIds != null)
			{
				bool isComboOk = true;
				for (int j = 0; j < temp.comboHeroIds.Count; j++)
				{
					int id = temp.comboHeroIds[j];
					bool isCombo = false;
					foreach (int ss in GameMgr.GamePlayer.JJCBattledFormation)
					{
						if (ss == id)
						{
							isCombo = true;
							break;
						}
					}
					if (!isCombo)
					{
						isComboOk = false;
						break;
					}
				}
				if (isComboOk && !tempDic.ContainsKey(temp.comboSkillId))
				{
					List<Hero> comboHero = new List<Hero>();
					foreach (int id in temp.comboHeroIds)
					{
						if (temp is Pet)
						{
							if (GameMgr.GamePlayer.Bag_pets.ContainsKey(id))
							{
								temp = GameMgr.GamePlayer.Bag_pets[id];
							}
						}
						else
						{
							if (GameMgr.GamePlayer.Bag_heroes.ContainsKey(id))
							{
								temp = GameMgr.GamePlayer.Bag_heroes[id];
							}
						}
						comboHero.Add(temp);
					}
					tempDic.Add(temp.comboSkillId, comboHero);
				}
			}
		}
		float totalComboFac = 0;
		foreach (int id in tempDic.Keys)
		{
			List<Hero> temp = tempDic[id];
			var skillInfo = DataMgr.GetSkill(id, 1);
			int totalAtk = 0;
			foreach (Hero h in temp)
			{
				totalAtk += h.GetFightCapacity();
			}
			// Each combo adds its members' average capacity times the skill's FightParameter.
			// Members at 100 and 200 with parameter 0.5 add 150 × 0.5 = 75, and the total is
			// floored.
			float averageAtk = (float)totalAtk / (float)temp.Count;
			totalComboFac += averageAtk * skillInfo.FightParameter;
		}
		return Mathf.FloorToInt(totalComboFac);
	}

	/// <summary>
	/// 刷新战力值
	/// </summary>
	/// <param name="value"></param>
	public void refeshFightValue(int value)
	{
		m_fightValue.text = value.ToString();
	}
	private void OpenJunXianPanel()
	{
		// Opens TalsaRiaArenaInfoPanel with the ButtonJX tab selected.
		TalsaRiaArenaInfoPanel.Create(TalsaRiaArenaInfoPanel.ButtonTab.ButtonJX);
	}
}
