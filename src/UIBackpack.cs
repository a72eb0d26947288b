/*
 * Fills the backpack summary from the gameplay singleton's player. It shows the level number from
 * the endless or arcade mode, HP text with a blinking low-HP warning, icons for both gun and skill
 * slots, and the ability list. Every field is read again on each RefreshBackpack, which runs on
 * Start and OnEnable when RefreshOnEnable is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIBackpack : MonoBehaviour {

	[SerializeField]
	public Text LevelNoTxt;

	[SerializeField]
	public Text HpDispTxt;

	[SerializeField]
	public UIPanelAbilityList AbilityList;

	[SerializeField]
	public Image GunIcon0;

	[SerializeField]
	public Image GunIcon1;

	[SerializeField]
	public Image SkillIcon0;

	[SerializeField]
	public Image SkillIcon1;

	/// <summary>
	/// Holds the looping low-HP colour tween, so a later refresh can test whether it is still
	/// playing.
	/// </summary>
	Tweener HPTwenner;

	public bool RefreshOnEnable;

	public bool IsForEndless;

	public void Start()
	{
		// Start runs after the first OnEnable, so the first activation refreshes twice.
		if (RefreshOnEnable) {
			this.RefreshBackpack ();
		}
	}

	public void OnEnable()
	{
		if (RefreshOnEnable) {
			this.RefreshBackpack ();
		}
	}

	public void RefreshBackpack()
	{
		if(LevelNoTxt != null)
		{
			if (IsForEndless) {
				LevelNoTxt.text = "" + MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.LevelNumber;
			} else {
				LevelNoTxt.text = "" + MonoSingleton<GamePlayCtrl>.Instance.ArcadeLevelMode.LevelNumber;
			}
		}
		if(HpDispTxt != null)
		{
			HpDispTxt.text = MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP + "/" + MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP;

            // The casts drop fractions, e.g. 2.9 of 5 blinks; a maximum of 2 or less never warns,
            // so 2 of 2 does not blink.
            if ((int)MonoSingleton<GamePlayCtrl>.Instance.Player.CurrentHP <= 2 && (int)MonoSingleton<GamePlayCtrl>.Instance.Player.MaxHP > 2)
            {
                
                // Starts a new tween only when none is playing, so repeated refreshes do not stack
                // loops.
                if (HPTwenner == null || !HPTwenner.IsPlaying())
                {
                    HpDispTxt.color = new Color(0.768f, 0.867f, 0.999f, 1f);
                    // SetUpdate(true) lets the tween run at zero time scale, and -1 loops with
                    // Yoyo swing between the two colours without end.
                    HPTwenner = HpDispTxt.DOColor(new Color(0.623f, 0.1f, 0f, 1f), 0.3f).SetUpdate(true).SetLoops(-1,LoopType.Yoyo);
                }
            }
            else
            {
                HPTwenner.Pause();
                // Resets to the same base colour the blink starts from.
                HpDispTxt.color = new Color(0.768f, 0.867f, 0.999f, 1f);
            }


        }

        // An empty slot hides its icon rather than keeping an old sprite.
        WeaponItem tmpWeapon = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot0Item;
		if(tmpWeapon != null)
		{
			GunIcon0.sprite = Resources.Load<Sprite>(tmpWeapon.GetIconPath());
			GunIcon0.gameObject.SetActive(true);
		}else
		{
			GunIcon0.gameObject.SetActive(false);
		}
		tmpWeapon = MonoSingleton<GamePlayCtrl>.Instance.Player.GunPackage.Slot1Item;
		if(tmpWeapon != null)
		{
			GunIcon1.sprite = Resources.Load<Sprite>(tmpWeapon.GetIconPath());
			GunIcon1.gameObject.SetActive(true);
		}else
		{
			GunIcon1.gameObject.SetActive(false);
		}

		SkillItem tmpSkill = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot0Item;
		if(tmpSkill != null)
		{
			SkillIcon0.sprite = Resources.Load<Sprite>(tmpSkill.GetIconPath());
			SkillIcon0.gameObject.SetActive(true);
		}else
		{
			SkillIcon0.gameObject.SetActive(false);
		}
		tmpSkill = MonoSingleton<GamePlayCtrl>.Instance.Player.SkillPackage.Slot1Item;
		if(tmpSkill != null)
		{
			SkillIcon1.sprite = Resources.Load<Sprite>(tmpSkill.GetIconPath());
			SkillIcon1.gameObject.SetActive(true);
		}else
		{
			SkillIcon1.gameObject.SetActive(false);
		}

		if (AbilityList != null) {
			AbilityList.RefreshAll ();
		}
	}
}
