/*
 * A scene-wide singleton that plays one-off visual effects by toggling MeshRenderers and sending
 * sprite messages ("Sprite_PlayAnim", "Sprite_SetAnimSpeed", "Sprite_RebuildUV") to the assigned
 * objects. Other code reaches it through the static m_pIns that Awake sets. The purchased-toy
 * effect is the only one with per-frame state: BuyToyEffect places it, starts a timer and shows
 * it, and Update then lifts it and hides it after about one second. The clock uses a shared static
 * speed: EnableTimeClock computes and stores it, FreezeTimeClock sets the animation speed to zero,
 * and ResetTimeClock restores the stored value, so EnableTimeClock must run before ResetTimeClock.
 */
using UnityEngine;

public class SceneEffectRender : MonoBehaviour {

    public GameObject m_CoffeeMachine;
    public GameObject m_TimeClock;
    public GameObject m_ToyBuy;
    public GameObject m_MoneyAnim;
    public GameObject m_ClosedMark;
    public GameObject m_FreezeClock;
    /// <summary>
    /// Speed set by EnableTimeClock and reused by ResetTimeClock after a freeze; it stays 0 until
    /// EnableTimeClock has run, so resetting before that leaves the clock stopped.
    /// </summary>
    public static float m_fClockSpeed;
    private Vector3 m_ToyEffectPos;
    private bool m_bEnableToy;
    private float m_ToyTimer;

    public static SceneEffectRender m_pIns = null;

    void Awake()
    {
        // The last instance to wake wins; nothing clears m_pIns when an instance is destroyed.
        m_pIns = this;
    }

    void Update()
    {
        if(!m_bEnableToy)
        {
            return ;
        }
        m_ToyTimer += Time.deltaTime;
        // The toy rises 60 units per second, so over its lifetime of just over one second it ends
        // about 60 units above Common.TOYANIMPOS.
        m_ToyEffectPos.y += Time.deltaTime * 60f;
        m_ToyBuy.transform.position = m_ToyEffectPos;
        if(m_ToyTimer > 1f)
        {
            // The timer and flag are cleared before the renderer lookup, so the effect stops
            // moving even if m_ToyBuy has no MeshRenderer.
            m_ToyTimer = 0f;
            m_bEnableToy = false;
            MeshRenderer render = m_ToyBuy.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
            if(null == render)
            {
                return ;
            }
            render.enabled = false;
        }
    }

    public void PlayCoffeeMachineEffect()
    {
        MeshRenderer render = m_CoffeeMachine.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
        // Without a MeshRenderer the method returns early, so neither the animation nor the sound
        // plays.
        if(null == render)
        {
            return ;
        }
        render.enabled = true;
        m_CoffeeMachine.SendMessage("Sprite_PlayAnim","Coffee_make");
        SoundController.m_pIns.PlaySoundByName("DrinkMachineStart");
    }

    public void EnableTimeClock(float levelTime)
    {
        // The clock's animation speed is inversely proportional to the level length: a level twice
        // as long makes the clock run at half the speed. A levelTime of 0 makes the division
        // produce an infinite or NaN speed.
        m_fClockSpeed = Common.TIMECLOCK / levelTime;
        m_TimeClock.SendMessage("Sprite_SetAnimSpeed",m_fClockSpeed);
        m_TimeClock.SendMessage("Sprite_PlayAnim","Clock_anim");
    }

    public void FreezeTimeClock()
    {
        // Freezing also pauses LevelManager updates and shows the freeze marker; ResetTimeClock
        // undoes these same three steps.
        LevelManager.m_pIns.SetUpdateEnable(false);
        m_FreezeClock.active = true;
        m_TimeClock.SendMessage("Sprite_SetAnimSpeed",0f);
    }

    public void ResetTimeClock()
    {
        LevelManager.m_pIns.SetUpdateEnable(true);
        m_FreezeClock.active = false;
        m_TimeClock.SendMessage("Sprite_SetAnimSpeed",m_fClockSpeed);
    }

    public void BuyToyEffect(string toyID)
    {
        ToyInfo info = ToyStaticData.GetSingleton().GetToyInfo(toyID);
        if(info == null)
        {
            return ;
        }
        // An unknown toyID returns before any state changes. After this point the flag is already
        // set, so Update moves the object even if the renderer lookup below fails.
        m_ToyEffectPos = Common.TOYANIMPOS;
        m_ToyTimer = 0f;
        m_bEnableToy = true;
        MeshRenderer render = m_ToyBuy.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
        if(null == render)
        {
            return ;
        }
        render.enabled = true;
        // Packs the toy's UV offset (x, y) followed by its UV size (x, y) so the sprite shows this
        // toy's region.
        m_ToyBuy.SendMessage("Sprite_RebuildUV",new Vector4(info.m_UVOffset.x,info.m_UVOffset.y,info.m_UVCoord.x,info.m_UVCoord.y));
    }

    public void PlayMoneyAnim()
    {
        MeshRenderer render = m_MoneyAnim.GetComponent(typeof(MeshRenderer)) as MeshRenderer;
        if(null == render)
        {
            return ;
        }
        render.enabled = true;
        m_MoneyAnim.SendMessage("Sprite_PlayAnim","MoneyAnim");
        SoundController.m_pIns.PlaySoundByName("GetCash");
    }
}
