/*
 * Describes the 0.70 m Metrix variant: fixed name and width, plus a French description built from
 * that width.
 */
using System;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex
{
    [Serializable]
    public class Metrix70 : Metrix
    {
        #region Properties

        public override string Description
        {
            get
            {
                // The blank line comes from the doubled newline before the usage note.
                return "Largeur : " + Width.Centimeter + " cm\n\n" +
                       "Adapté pour tous travaux, sauf maçonnerie lourde et gros stockage de matériaux (classe 1 à 5).";
            }
        }

        public override string Name
        {
            get { return "Metrix 70"; }
        }

        public override Length Width
        {
            get { return Length.FromMeter(0.70M); }
        }

        #endregion
    }
}
