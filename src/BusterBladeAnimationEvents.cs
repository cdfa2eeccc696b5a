/*
 * Keeps a blade's sprite in step with the player's sprite animation and passes animation events on
 * to the blade. initialize must run first, since Update does nothing until a blade is set. While
 * the blade is not slashing, running copies the matching run frame, and the idle states hand
 * control to the Animator.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BusterBladeAnimationEvents : MonoBehaviour {

    public SpriteRenderer m_renderer;
    public Animator m_animator;
    public List<Sprite> m_busterBladeRunSprites;
    SpriteAnimation m_playerAnimator;
    BusterBlade9001 m_busterBlade;


    public void initialize(SpriteAnimation p_playerAnim, BusterBlade9001 p_busterBlade) {

        m_playerAnimator = p_playerAnim;
        m_busterBlade = p_busterBlade;

    }

    // Update is called once per frame
    public void Update () {

        // Syncing happens only for a blade whose animator is null.
        if(m_busterBlade == null || m_busterBlade.animator != null) return;

		if(!m_busterBlade.slashing) {  

            if(m_playerAnimator.CurrentAnimationName.Equals(m_busterBlade.runAnimation)) {

                // The player's frame number indexes the list, so it needs a sprite for every frame
                // of the run animation.
                m_renderer.sprite = m_busterBladeRunSprites[m_playerAnimator.CurrentFrame];

            } else if(m_playerAnimator.CurrentAnimationName.Equals("idle-wall") == true) {

                m_animator.enabled = true;

                AnimatorStateInfo state = m_animator.GetCurrentAnimatorStateInfo(0);

                // This only moves a run state to idle and leaves any other state alone.
                if(state.IsName("idle") == false && state.IsName("run")) {

                    m_animator.Play("idle");

                }

            } else if(m_playerAnimator.CurrentAnimationName.Equals("idle") == true) {

                m_animator.enabled = true;

                AnimatorStateInfo state = m_animator.GetCurrentAnimatorStateInfo(0);

                if(state.IsName("idle") == false && state.IsName("run")) {

                    m_animator.Play("idle");

                }

            }

        }

    }

    /// <summary>
    /// This relays to the blade and depends on initialize having set m_busterBlade.
    /// </summary>
    public void OnSpawnSlashEffect() {

        m_busterBlade.spawnSlashEffect();

    }

    public void OnSlashEnd() {

        m_busterBlade.slashEnd();

    }
}
