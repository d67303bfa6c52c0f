/*
 * ScriptableObject config for retention bonuses: one soft currency bonus plus an ordered list of
 * item bonuses, which RetentionBonusModel walks from the top to find the first item still locked.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using CalsaLio.Economy.RetentionBonus.Data;
using UnityEngine;

namespace CalsaLio.Economy.RetentionBonus
{
    [CreateAssetMenu(fileName = "RetentionBonusConfig", menuName = "CalsaLio/RetentionBonusConfig")]
    public class RetentionBonusConfig : AbstractConfig
    {
        public RetentionSoftCurrencyBonusData softCurrencyBonus;
        public List<RetentionItemBonusData> itemsBonuses;
    }
}
