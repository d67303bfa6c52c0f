/*
 * Label for soft currency; it formats the amount as a whole number and can deactivate itself.
 */
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Currency
{
    public class SoftCurrencyView : HText
    {
        public void SetCurrency(int amount)
        {
            SetText(amount.ToString("0"));
        }


        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
