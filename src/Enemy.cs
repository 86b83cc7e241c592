/*
 * Swaps an enemy's UI image between pose sprites and pauses or resumes the object's two
 * DOTweenAnimation components to match. Start reads the stage once from the shared Singleton and
 * turns it into a Resources folder prefix. SetState then takes a pose index, loads the matching
 * sprite from that folder, and uses the last active pose to decide whether the tweens resume.
 * Start must run before SetState, because it sets the prefix and the tween references.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Enemy : MonoBehaviour
{
    Singleton S_Singleton;

    int iStage;

    public Image Img_Enemy;

    /// <summary>
    /// Folder prefix under Resources. It stays empty for any stage not listed in Start, so sprites
    /// are then looked up at the Resources root.
    /// </summary>
    string sPath = string.Empty;

    DOTweenAnimation TScale;
    DOTweenAnimation TMove;

    /// <summary>
    /// Last pose other than 0 or 12 passed to SetState. It starts at 0, so the first idle call does
    /// not replay the tweens.
    /// </summary>
    int iPrevState = 0;

    // Start is called before the first frame update
    void Start()
    {
        S_Singleton = Singleton.instance;

        iStage = S_Singleton.GetStage();

        // Relies on component order: the first DOTweenAnimation on this object is treated as the
        // scale tween and the second as the move tween. With fewer than two, the index throws.
        TScale = GetComponents<DOTweenAnimation>()[0];
        TMove = GetComponents<DOTweenAnimation>()[1];

        // Only these exact stage values pick a folder; for example, stage 41 gives "Img_Enemy3/".
        switch (iStage) // 하대리
        {
            case 11:
                {
                    sPath = "Img_Enemy1/";
                }
                break;
            case 21: // 김실장
                {
                    sPath = "Img_Enemy2/";
                }
                break;
            case 41: // 바리스타
                {
                    sPath = "Img_Enemy3/";
                }
                break;
            case 71: // 장부장
                {
                    sPath = "Img_Enemy4/";
                }
                break;
            case 81: // 김회장
                {
                    sPath = "Img_Enemy5/";
                }
                break;
            case 91: // 박고객
                {
                    sPath = "Img_Enemy6/";
                }
                break;
            case 111: // 스타벅이
                {
                    sPath = "Img_Enemy7/";
                }
                break;
            case 121: // 자장이
                {
                    sPath = "Img_Enemy8/";
                }
                break;
            case 151: // 총지배인
                {
                    sPath = "Img_Enemy9/";
                }
                break;
            case 161:
                {
                    sPath = "Img_Enemy10/";
                }
                break;
        }
    }

    private void OnDestroy()
    {
        Img_Enemy = null;
    }

    public void SetState(int iParam)
    {
        // Each pose index maps to one numbered sprite file; for example, 3 with prefix
        // "Img_Enemy1/" loads "Img_Enemy1/03.attackR". An index outside 0 to 12 leaves the sprite
        // unchanged but still reaches the tween logic below.
        switch (iParam)
        {
            case 0:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "00.idle");
                }
                break;
            case 1:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "01.readyR");
                }
                break;
            case 2:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "02.readyL");
                }
                break;
            case 3:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "03.attackR");
                }
                break;
            case 4:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "04.attackL");
                }
                break;
            case 5:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "05.shield");
                }
                break;
            case 6:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "06.damageR");
                }
                break;
            case 7:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "07.damageL");
                }
                break;
            case 8:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "08.damageU");
                }
                break;
            case 9:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "09.shieldR");
                }
                break;
            case 10:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "10.shieldL");
                }
                break;
            case 11:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "11.skill");
                }
                break;
            case 12:
                {
                    Img_Enemy.sprite = Resources.Load<Sprite>(sPath + "12.groggy");
                }
                break;
        }

        // Poses 0 and 12 resume the tweens if the recorded pose is an active one, and every other
        // index pauses them and is recorded. Trace: SetState(3) pauses and stores 3, then
        // SetState(0) replays both tweens.
        if(iParam == 0 || iParam == 12)
        {
            if(iPrevState != 0 && iPrevState != 12)
            {
                TScale.DOPlay();
                TMove.DOPlay();
            }
        }
        else
        {
            iPrevState = iParam;

            TScale.DOPause();
            TMove.DOPause();
        }
    }
}
