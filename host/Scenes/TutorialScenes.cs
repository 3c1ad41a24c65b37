// The tutorial day: Tutorial_Game_1024 and its _512 twin, the level scene plus the tutorial's tip
// (start and finish buttons, 13 tip words) and its two arrows. The tip's left, right, finish-game,
// pause and menu fields name the level UI's own buttons: the tutorial hides or locks them in place.
using UnityEngine;
using static Build;

static partial class Scenes
{
	static partial void RegisterTutorial()
	{
		Engine.RegisterScene("Tutorial_Game_1024", Tutorial);
		Engine.RegisterScene("Tutorial_Game_512", Tutorial);
	}

	static void Tutorial()
	{
		Level();
		LevelManager level = GameObject.Find("LevelManager").GetComponent<LevelManager>();
		Transform change = GameObject.Find("ChangeGamePanel").transform;

		GameObject tipObj = Obj("TutorialGameTip");
		TutorialGameTip tip = Add<TutorialGameTip>(tipObj);
		tip.m_TipWordsArray = new GameObject[13];
		for (int i = 0; i < 13; i++)
		{
			tip.m_TipWordsArray[i] = Visual("TipWord" + i, tipObj);
			tip.m_TipWordsArray[i].renderer.enabled = false;
		}
		GameObject buttons = Obj("TutorialButtons");
		tip.m_BtnStart = Button(buttons, level, "Invoke_StartTutorial", "Start").gameObject;
		tip.m_BtnFinish = Button(buttons, level, "Invoke_FinishTutorial", "Finish").gameObject;
		tip.m_BtnLeftBtn = change.Find("Invoke_LeftArray").gameObject;
		tip.m_BtnRightBtn = change.Find("Invoke_RightArray").gameObject;
		tip.m_BtnFinishBtn = change.Find("Invoke_FinishMiniGame").gameObject;
		tip.m_BtnPause = GameObject.Find("Invoke_Pause");
		tip.m_BtnMenu = GameObject.Find("Invoke_LoadHowToPlayScene");

		TutorialGameArrow arrows = Add<TutorialGameArrow>(Obj("TutorialGameArrow"));
		arrows.m_ArrowOne = Sprite("ArrowOne", arrows.gameObject).gameObject;
		arrows.m_ArrowTwo = Sprite("ArrowTwo", arrows.gameObject).gameObject;
		arrows.m_ArrowOne.transform.localPosition = TutorialGameArrow.ArrowOnePos[0];
		arrows.m_ArrowTwo.transform.localPosition = TutorialGameArrow.ArrowTwoPos[0];
	}
}
