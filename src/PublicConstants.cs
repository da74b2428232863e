/*
 * Shared delegate and enum definitions. GameFamily identifies a pay table's variant, and GameType
 * is the broader game that PayTableBehaviour.GetGameType maps it to.
 */
using UnityEngine;

public class PublicConstants
{
    public delegate void ButtonClickDelegate();

    /// <summary>
    /// Members take implicit values by position, so inserting or reordering members renumbers every
    /// member after them. Unity stores enum fields such as PayTableBehaviour.Family as integers, so
    /// saved selections would shift; add new members at the end.
    /// </summary>
    public enum GameFamily
    {
        F0SF1,
        F0SF2,
        F0SF3,
        F0SF4,
        F10SF0,
        F10SF1,
        F10SF2,
        /// <summary>
        /// Absent from PayTableBehaviour.GetGameType's switch, so a table with this family reads as
        /// Jacks. F9SF300 behaves the same way.
        /// </summary>
        F10SF200,
        F10SF3,
        F10SF4,
        F1SF0,
        F1SF1,
        F1SF2,
        F2SF0,
        F2SF1,
        F2SF2,
        F2SF3,
        F2SF4,
        F3SF0,
        F3SF1,
        F3SF2,
        F3SF3,
        F3SF4,
        F4SF0,
        F4SF1,
        F4SF2,
        F4SF3,
        F4SF4,
        F7SF0,
        F7SF1,
        F7SF2,
        F7SF3,
        F7SF4,
        F9SF0,
        F9SF1,
        F9SF2,
        F9SF3,
        F9SF300,
        F9SF4,
        F9SF5,
        F9SF8,
        F9SF9,
        F3SF9,

        F0SF0, //Jacks or Better (no bonus)
        F112SF1,
        F112SF2,
        F112SF3,

        F170SF0,
        F170SF3,

        F171SF0,
        F171SF1,

        F173SF1,
        F173SF2,

        F174SF1,
        F174SF2,

        F177SF1,
        F177SF2,

        F17112SF1,
        F17112SF2,
        F17112SF3,

        F181SF0,
        F181SF1,
        F181SF2,

        F1810SF0,
        F1810SF1,
        F1810SF2,

        F182SF1,
        F182SF2,
        F182SF3,
        F182SF4,

        F183SF1,
        F183SF2,
        F183SF3,

        F184SF1,
        F184SF2,
        F184SF3,
        F184SF4,

        F187SF0,
        F187SF1,
        F187SF2,

        F189SF1,
        F189SF2,
        F189SF3,
        F189SF4,

        F0SF5,
        F1SF10,
        F1SF11,
        F4SF6,
        F7SF5,
        F2SF5,
        F3SF11,
        F3SF8,
        F9SF13,
        F9SF14,
        F9SF15,
        F10SF5,
        F9SF6
    }

    /// <summary>
    /// PayTableBehaviour.GetGameType returns every member here except TripleBonus.
    /// </summary>
    public enum GameType
    {
        Jacks,
        BonusDeluxe,
        Bonus,
        DoubleBonus,
        DoubleDoubleBonus,
        TripleDoubleBonus,
        Deuces,
        DeucesWildBonus,
        TripleBonus
    }
}
