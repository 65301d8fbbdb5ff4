/*
 * Describes the 0.70 m Metrix H variant, whose posts come in welded pairs: fixed name and width,
 * plus a French description built from that width.
 */
using System;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex
{
    [Serializable]
    public class MetrixH : Metrix
    {
        #region Properties

        public override string Description
        {
            get
            {
                // Single newlines here, unlike the other variants, give three lines with no blank
                // one.
                return "Largeur : " + Width.Centimeter + " cm\n" +
                       "2 poteaux reliés par une traverse soudée pour un montage plus rapide.\n" +
                       "Adapté pour tous travaux, sauf maçonnerie lourde et gros stockage de matériaux (classe 1 à 5).";
            }
        }

        public override string Name
        {
            get { return "Metrix H"; }
        }

        public override Length Width
        {
            get { return Length.FromMeter(0.70M); }
        }

        #endregion
    }
}
