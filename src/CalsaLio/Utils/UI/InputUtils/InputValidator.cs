/*
 * Filters characters typed into the InputField on the same object. Each added character is kept if
 * any enabled category accepts it: letters, digits, whitespace or the permittedChars list. Any
 * other character is dropped.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Utils.UI.InputUtils
{
    [RequireComponent(typeof(InputField))]
    public class InputValidator : MonoBehaviour
    {
        [SerializeField] private bool allowLetters;
        [SerializeField] private bool allowDigits;
        [SerializeField] private bool allowWhiteSpaces;
        [SerializeField] private List<char> permittedChars;

        private void Awake()
        {
            InputField inputField = GetComponent<InputField>();
            inputField.onValidateInput += OnValidateCharacter;
        }

        private char OnValidateCharacter(string text, int charIndex, char addedChar)
        {
            // The categories are OR'ed. With only allowDigits on and permittedChars holding '-',
            // typing 7 or - passes and typing a is rejected.
            if (ValidateLetters(addedChar) || ValidateDigits(addedChar) || ValidateWhiteSpaces(addedChar) ||
                ValidateAdditionalChars(addedChar))
            {
                return addedChar;
            }

            // Returning '\0' makes the InputField discard the character.
            return '\0';
        }

        private bool ValidateLetters(char addedChar)
        {
            // char.IsLetter and char.IsWhiteSpace follow Unicode categories, so accented letters,
            // tabs and newlines also pass when their flag is on.
            return allowLetters && char.IsLetter(addedChar);
        }

        private bool ValidateDigits(char addedChar)
        {
            return allowDigits && char.IsDigit(addedChar);
        }

        private bool ValidateWhiteSpaces(char addedChar)
        {
            return allowWhiteSpaces && char.IsWhiteSpace(addedChar);
        }

        private bool ValidateAdditionalChars(char addedChar)
        {
            if (permittedChars.Count == 0)
            {
                return false;
            }

            return permittedChars.Contains(addedChar);
        }
    }
}
