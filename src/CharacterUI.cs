/*
 * Shows a character's damage in a UI Text and rewrites the label each time the character raises
 * OnUpdateDamage.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterUI
{
    private Character character;
    private Text damageText;
    private CharacterUI()
    {
        character.OnUpdateDamage += UpdateDamage;
    }

    void UpdateDamage()
    {
        damageText.text = "Damage : " + character.damage;
    }

}
