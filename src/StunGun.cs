/*
 * Handles the player's stun gun. TakeAim switches aiming on through animator triggers.
 * FireOnTarget turns the player toward a target, points the lightning bolt at it, triggers the
 * shoot animation and resets the HUD's stun gun. Fire then shows the stun effect and stuns the
 * stored target for stunn_time. Fire reads Target_Controller, so it needs an earlier FireOnTarget
 * call that passed its checks.
 */
using UnityEngine;
using DigitalRuby.LightningBolt;
using UnityEngine.UI;

public class StunGun : MonoBehaviour
{
    /// <summary>
    /// The Stunn Time Of NPC
    /// </summary>
    [Tooltip("The Stunn Time Of NPC")]
    public float stunn_time;

    /// <summary>
    /// The player.
    /// </summary>
    public GameObject Player;

    /// <summary>
    /// The gun.
    /// </summary>
    public GameObject Gun;

    /// <summary>
    /// The stunn_effect.
    /// </summary>
    public GameObject Stunn_effect;

    /// <summary>
    /// The lighting_script.
    /// </summary>
	public LightningBoltScript lighting_script;
	public Animation_Controller anim_controller;

    /// <summary>
    /// Set in FireOnTarget and read later by Fire; this links the aimed shot to the target that
    /// gets stunned.
    /// </summary>
    private NPC_Controller Target_Controller;
    private float NPC_rehabilate_NavAgentSpeed;

    /// <summary>
    /// if Gun Has Aimed At Target
    /// </summary>
    public bool is_aiming;
    public SoundManager soundManager;
    private HUD hud;
    // Use this for initialization
    void Start()
    {
        // The public soundManager is replaced here by the scene's SoundManager, whatever was
        // assigned in the Inspector.
        soundManager = FindObjectOfType<SoundManager>();
        Stunn_effect.SetActive(false);
        Gun.SetActive(false);
        hud = FindObjectOfType<HUD>();
    }

    public void ShowGun()
    {
        Gun.SetActive(true);
    }

    public void HideGun()
    {
		
		is_aiming = false;
        Gun.SetActive(false);
    }

    public void TakeAim()
    {
		
        // Pressing aim while already aiming sends GunDown but leaves is_aiming true; only HideGun
        // clears the flag.
        if (!is_aiming)
        {
            is_aiming = true;
			anim_controller.SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.IsAim.ToString());
        }
        else if (is_aiming)
        {
			 anim_controller.SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.GunDown.ToString());
        }
    }

    public void FireOnTarget(GameObject tar, NPC_Controller tar_controller)
    {
        // A shot needs aim and a stun gun the HUD does not report as empty; otherwise nothing
        // happens, not even the sound.
        if (is_aiming && !hud.EmptyStunGun())
        {
			
            lighting_script.EndObject = tar;
            Target_Controller = tar_controller;
            Player.transform.LookAt(tar.transform);
            // Only the yaw is kept, so the player turns toward the target without tilting up or
            // down.
            Player.transform.eulerAngles = new Vector3(0, Player.transform.eulerAngles.y, 0); // To avoid entenna going backside of head

            anim_controller.SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.Shoot.ToString());
            
            
            
			soundManager.PlaySound(SoundManager.SoundEfect.STUN_GUN);
			// The HUD's stun gun is reset right after the shot, so the next FireOnTarget depends
			// on EmptyStunGun reporting it ready again.
			hud.resetStunGun();
        }
    }

    public void Fire()
    {
        
        // Only targets tagged as NPC play the stunned reaction sound; other targets are stunned
        // silently.
        if (Target_Controller.tag == Constant.TAG.NPC)
        {
            soundManager.PlaySound(SoundManager.SoundEfect.NPC_STUNNED_REACT);
        }

        Stunn_effect.SetActive(true);
        Target_Controller.Stunned(stunn_time);
        // The stun effect stays visible for half a second.
        Invoke("EffectsOff", 0.5f);
    }

    void EffectsOff()
    {
        Stunn_effect.SetActive(false);
    }

}
