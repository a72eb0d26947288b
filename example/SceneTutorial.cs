// The scene's tutorial part: the story and pass panels, inactive until shown, and the tutorial
// masks under TutorialCtrl, each a direct child named as UITutorialCtrl.ShowTutorial finds it.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scene
{
    private static void BuildTutorial(UICanvas uiCanvas)
    {
        uiCanvas.PanelStory.gameObject.SetActive(false);
        uiCanvas.PanelPass.gameObject.SetActive(false);

        Transform tutorial = uiCanvas.TutorialCtrl.transform;
        Mask<TutorialMask>(tutorial, "ChooseGun", "tutorial_choose_gun", 1f);
        Mask<TutorialMask>(tutorial, "ChooseSkill", "tutorial_choose_skill", 1f);
        Mask<TutorialMask>(tutorial, "ChooseAbility", "tutorial_choose_ability", 1f);
        Mask<TutorialMask>(tutorial, "Mission1First", "tutorial_move_aim", 1f);
        TutorialMaskSkillButtons skillButtons = Mask<TutorialMaskSkillButtons>(tutorial, "Mission6First", "tutorial_skill_button", 0f);
        skillButtons.TipAnchor = skillButtons.transform.Find("TxtTip").GetComponent<RectTransform>();
        Mask<TutorialMaskLongPress>(tutorial, "Mission7First", "tutorial_long_press", 0f);
    }

    // An inactive mask with its tip; with a delay, an OK button (DelayToShow) that closes it
    // appears that many seconds after it opens.
    private static T Mask<T>(Transform tutorial, string name, string tipKey, float delayShowSec) where T : TutorialMask
    {
        GameObject go = Child(tutorial, name);
        go.SetActive(false);
        T mask = go.AddComponent<T>();
        Child(go.transform, "TxtTip").AddComponent<Text>().text = JsonLocalization.GetLanText(tipKey);
        if (delayShowSec > 0f)
        {
            mask.DelayToShow = Child(go.transform, "BtnOK");
            mask.DelayToShow.AddComponent<Button>().onClick.AddListener(mask.ClosePanel);
            Child(mask.DelayToShow.transform, "Text").AddComponent<Text>().text = JsonLocalization.GetLanText("word_ok");
            mask.DelayShowSec = delayShowSec;
        }
        return mask;
    }
}
