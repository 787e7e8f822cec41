/*
 * Toggles the player between melee and sword attacks, playing the matching animator state and
 * updating two UI images.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwapppingBetweenAttacks : MonoBehaviour
{
    public Image ImageComp;

    public Sprite Punch;

    public Sprite Sword;

    public Image ImageCompAttack;

    public Sprite PunchAttack;

    public Sprite SwordAttack;

    public PlayerController Player;

    public Animator Anim;


    public void SwapPower()
    {

        // After a switch, ImageComp shows the mode the next swap would pick, while ImageCompAttack
        // shows the attack now active. Any other AttackType leaves everything unchanged.
        switch (Player.Attack)
        {
            case AttackType.Melee:

                //turn on thes word attaack
                Anim.Play("SwordOut");

                Player.UpdateEnum(AttackType.Sword);
                ImageComp.overrideSprite = Punch;
                ImageCompAttack.overrideSprite = SwordAttack;
                
                break;

            case AttackType.Sword:
                Anim.Play("SwordBack");

                Player.UpdateEnum(AttackType.Melee);
                ImageComp.overrideSprite = Sword;
                ImageCompAttack.overrideSprite = PunchAttack;
                break;
        }
    }
}
