/*
 * Plays menu and race audio for other components through the static instance. One-shot effects and
 * voice lines go through NGUITools.PlaySound unless GameData.isEffectPaused is set, and each voice
 * method picks a random clip from its array. Menu and race music run on two AudioSources. Race
 * music starts on a random track; Update counts playing time while GameData.isStartToPlay holds
 * and moves to the next track in order when the clip's length is reached. Pause keeps the elapsed
 * time so Resume continues the track, while Stop clears it so Resume starts a new random one.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, not Awake, so it is only set once this component's Start has run.
    /// </summary>
    public static SoundManager instance;

    public AudioListener audioListner;
    public AudioSource MenuBackGroundMusic;//菜单背景音乐
    public AudioClip[] GameMusics;//游戏内背景音乐
    public AudioSource GameBackGroundMusic;
    public AudioClip ButtonClick;//按钮点击
    public AudioClip CountDown;//倒计时
    public AudioClip CountDownGO;
    public AudioClip ScorllView;//选择时滚动音效
    public AudioClip StartRace;//进入比赛时轰油门音乐
    public AudioClip UpGrade;//点击升级
    public AudioClip BuySuccess;
    public AudioClip GameFail;
    public AudioClip GameWin;
    public AudioClip CountDownElimination;//淘汰赛倒计时
    public AudioClip CountDownEliminationOver;//淘汰赛倒计时结束，淘汰人
    public AudioClip Elimination;//淘汰对手
    public AudioClip EatGold;
    public AudioClip ButtonBack;
    public AudioClip ExpUp;
    public AudioClip GetItem;
    public AudioClip[] GameWinVoices;//胜利人声
    public AudioClip[] GameFailVoices;//失败人声
    public AudioClip[] KnockedVoices;//被击倒人声
    public AudioClip[] DamageVoices;//受伤人声
    public AudioClip[] StuntVoices;//发动绝招人声
    public AudioClip[] StartSprintVoices;//开始冲刺
    public AudioClip[] UseMissileVoices;//使用导弹

    private int gameMusicIndex;//随机播放游戏音乐
    /// <summary>
    /// gameMusicTime counts up in Update toward gameMusicLength, the current clip's length in
    /// seconds; reaching it switches the track.
    /// </summary>
    private float gameMusicLength;//游戏音乐总长
    private float gameMusicTime;//游戏音乐播放进度
    /// <summary>
    /// Starts true, so Update does nothing until a game track is played or resumed.
    /// </summary>
    private bool isGameMusicPaused = true;


    /// <summary>
    /// 初始化
    /// </summary>
    private void Start()
    {
        isGameMusicPaused = true;
        instance = this;
    }

    /// <summary>
    /// 背景音乐随机播放
    /// </summary>
    private void Update()
    {
        // Time only advances while GameData.isStartToPlay is true and this component's music isn't
        // paused.
        if (GameData.isStartToPlay && !isGameMusicPaused)
        {
            gameMusicTime += Time.deltaTime;
            if (gameMusicTime >= gameMusicLength)
            {
                ChangeGameBackGroundMusic();
            }
        }
    }

    /// <summary>
    /// 胜利人声
    /// </summary>
    public void PlayGameWinVoices()
    {
        if (!GameData.isEffectPaused)
        {
            // Random.Range with int arguments excludes the maximum, so any element can be picked.
            // Each voice array needs at least one clip, because an empty one would make index 0
            // out of range.
            NGUITools.PlaySound(GameWinVoices[Random.Range(0, GameWinVoices.Length)]);
        }
    }

    /// <summary>
    /// 失败人声
    /// </summary>
    public void PlayGameFailVoices()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(GameFailVoices[Random.Range(0, GameFailVoices.Length)]);
        }
    }

    /// <summary>
    /// 被击倒人声
    /// </summary>
    public void PlayKnockedVoices()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(KnockedVoices[Random.Range(0, KnockedVoices.Length)]);
        }
    }

    /// <summary>
    /// 受伤人声
    /// </summary>
    public void PlayDamageVoices()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(DamageVoices[Random.Range(0, DamageVoices.Length)]);
        }
    }

    /// <summary>
    /// 发动绝招人声
    /// </summary>
    public void PlayStuntVoices()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(StuntVoices[Random.Range(0, StuntVoices.Length)]);
        }
    }

    /// <summary>
    /// 开始冲刺
    /// </summary>
    public void PlayStartSprintVoices()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(StartSprintVoices[Random.Range(0, StartSprintVoices.Length)]);
        }
    }

    /// <summary>
    /// 使用导弹
    /// </summary>
    public void PlayUseMissileVoices()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(UseMissileVoices[Random.Range(0, UseMissileVoices.Length)]);
        }
    }

    public void PlayButtonClickEffect()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(ButtonClick);
        }
    }

    public void PlayButtonBack()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(ButtonBack);
        }
    }

    public void PlayExpUp()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(ExpUp);
        }
    }

    public void PlayGetItem()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(GetItem);
        }
    }

    public void PlayCountDown()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(CountDown);
        }
    }

    public void PlayCountDownGO()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(CountDownGO);
        }
    }

    public void PlayScorllView()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(ScorllView);
        }
    }

    public float PlayStartRace()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(StartRace);
        }
        // The clip length is returned even when effects are muted, so the caller gets the same
        // duration whether or not the sound played.
        return StartRace.length;
    }

    public void PlayUpGrade()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(UpGrade);
        }
    }

    public void PlayBuySuccess()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(BuySuccess);
        }
    }

    public void PlayGameFail()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(GameFail);
        }
    }

    public void PlayGameWin()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(GameWin);
        }
    }

    public void PlayCountDownElimination()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(CountDownElimination);
        }
    }

    public void PlayCountDownEliminationOver()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(CountDownEliminationOver);
        }
    }

    public void PlayElimination()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(Elimination);
        }
    }

    public void PlayEatGold()
    {
        if (!GameData.isEffectPaused)
        {
            NGUITools.PlaySound(EatGold);
        }
    }

    public void PlayMenuBackGroundMusic()
    {
        // Play and Resume respect the music-off setting; Pause and Stop below don't check it, so
        // they always act.
        if (GameData.isMusicPaused) return;
        MenuBackGroundMusic.Play();
    }

    public void PauseMenuBackGroundMusic()
    {
        MenuBackGroundMusic.Pause();
    }

    public void StopMenuBackGroundMusic()
    {
        MenuBackGroundMusic.Stop();
    }

    public void ResumeMenuBackGroundMusic()
    {
        if (GameData.isMusicPaused) return;
        MenuBackGroundMusic.Play();
    }

    /// <summary>
    /// 音乐随机播放
    /// </summary>
    public void PlayGameBackGroundMusic()
    {
        // Returns before clearing isGameMusicPaused, so with music turned off Update keeps its
        // timer stopped.
        if (GameData.isMusicPaused) return;
        isGameMusicPaused = false;
        gameMusicIndex = Random.Range(0, GameMusics.Length);
        GameBackGroundMusic.clip = GameMusics[gameMusicIndex];
        GameBackGroundMusic.Play();
        Debug.LogError("播放了音乐！");
        gameMusicTime = 0;
        // Length and timer are reset along with the new clip, so Update measures from the clip's
        // start.
        gameMusicLength = GameMusics[gameMusicIndex].length;
    }

    /// <summary>
    /// 切换音乐
    /// </summary>
    private void ChangeGameBackGroundMusic()
    {

        // After the random first track, tracks follow in order and wrap: with 3 clips starting at
        // 2, the next ones are 0 and then 1.
        gameMusicIndex++;
        if (gameMusicIndex > GameMusics.Length - 1)
        {
            gameMusicIndex = 0;
        }
        GameBackGroundMusic.clip = GameMusics[gameMusicIndex];
        GameBackGroundMusic.Play();
        gameMusicTime = 0;
        gameMusicLength = GameMusics[gameMusicIndex].length;
    }

    public void PauseGameBackGroundMusic()
    {
        // gameMusicTime is kept, so a later Resume sees a positive time and continues the same
        // clip.
        isGameMusicPaused = true;
        GameBackGroundMusic.Pause();
    }

    public void StopGameBackGroundMusic()
    {
        isGameMusicPaused = true;
        // Zeroing the time makes the next Resume take the PlayGameBackGroundMusic path and start a
        // random track.
        gameMusicTime = 0;
        GameBackGroundMusic.Stop();
    }

    public void ResumeGameBackGroundMusic()
    {
        if (GameData.isMusicPaused) return;
        isGameMusicPaused = false;
        // A positive time means a clip was paused mid-track and is continued. Zero, after Stop or
        // before any play, starts a fresh random one.
        if (gameMusicTime > 0)
        {
            GameBackGroundMusic.Play();
        }
        else
        {
            PlayGameBackGroundMusic();
        }
    }


    public void OpenListener()
    {
        audioListner.enabled = true;
    }

    public void CloseListener()
    {
        audioListner.enabled = false;
    }
}
