/*
 * Animates a UI Text in one of two ways: by counting from its current number to a target, or by
 * revealing a string character by character. Progress uses unscaled delta time, so it still
 * advances when Time.timeScale is zero. The running coroutine is tracked in a
 * TextCoroutineAnimation component on the text's object. Starting a new animation stops the one
 * stored there, and a finished animation destroys the component.
 */
using System.Collections;
using H.Framework.Windows.UIHelpers;
using UnityEngine;
using UnityEngine.UI;

namespace H.Framework.Windows.Extensions
{
    public static class TextExtensions
    {
        public static void AnimateNumericValue(this Text textField, int targetValue, float time)
        {
            var currentCoroutine = textField.StartCoroutine(AnimateNumericCoroutine(textField, targetValue, time));
            TryReplaceCoroutines(textField, currentCoroutine);
        }

        /// <summary>
        /// The int overload above calls into the same long-based coroutine, so both behave the same
        /// way.
        /// </summary>
        public static void AnimateNumericValue(this Text textField, long targetValue, float time)
        {
            var currentCoroutine = textField.StartCoroutine(AnimateNumericCoroutine(textField, targetValue, time));
            TryReplaceCoroutines(textField, currentCoroutine);
        }

        private static IEnumerator AnimateNumericCoroutine(Text textField, long targetValue, float time)
        {
            // If the current text is not a whole number, TryParse leaves startValue at 0, so the
            // count starts from zero.
            long.TryParse(textField.text, out var startValue);

            var currentTime = 0f;
            // If time is zero or less, the loop is skipped and the text jumps straight to the
            // target.
            while (currentTime < time)
            {
                currentTime = Mathf.Min(time, currentTime + Time.unscaledDeltaTime);
                // Lerp works in float. For example, 0 to 100 at the halfway point shows "50".
                // Large longs can show rounded values mid-run, but the line after the loop writes
                // the exact target.
                textField.text = Mathf.Lerp(startValue, targetValue, currentTime / time).ToString("0");
                yield return null;
            }

            textField.text = targetValue.ToString();

            RemoveCoroutine(textField);
        }

        public static void AnimateText(this Text textField, string targetText, float time)
        {
            var currentCoroutine = textField.StartCoroutine(AnimateTextCoroutine(textField, targetText, time));
            TryReplaceCoroutines(textField, currentCoroutine);
        }

        private static IEnumerator AnimateTextCoroutine(Text textField, string targetText, float time)
        {
            textField.text = string.Empty;

            var currentTime = 0f;
            var targetLength = targetText.Length;

            while (currentTime < time)
            {
                currentTime = Mathf.Min(time, currentTime + Time.unscaledDeltaTime);
                // Example: for "Hello" at 40% of the time, Lerp(0, 5, 0.4) is 2, so "He" is shown.
                var textLength = Mathf.RoundToInt(Mathf.Lerp(0, targetLength, currentTime / time));
                // The unrevealed part is still written, wrapped in a fully transparent color tag,
                // so the text keeps its final size while it appears. This relies on rich text
                // being on.
                textField.text = targetText.Substring(0, textLength) + "<color=\"#00000000\">" +
                                 targetText.Substring(textLength) + "</color>";
                yield return null;
            }

            textField.text = targetText;

            RemoveCoroutine(textField);
        }

        /// <summary>
        /// Runs after StartCoroutine, so the new coroutine has already begun before the previous
        /// one is stopped. Both were started on textField, so StopCoroutine on textField can stop
        /// the old one.
        /// </summary>
        private static void TryReplaceCoroutines(Text textField, Coroutine coroutine)
        {
            var comp = textField.gameObject.GetComponent<TextCoroutineAnimation>();
            if (comp != null)
            {
                textField.StopCoroutine(comp.currentCoroutine);
                comp.currentCoroutine = coroutine;
            }
            else
            {
                comp = textField.gameObject.AddComponent<TextCoroutineAnimation>();
                comp.currentCoroutine = coroutine;
            }
        }

        private static void RemoveCoroutine(Text textField)
        {
            var comp = textField.GetComponent<TextCoroutineAnimation>();
            if (comp != null)
            {
                Object.Destroy(comp);
            }
        }
    }
}
