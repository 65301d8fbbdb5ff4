/*
 * Describes the 1 m wide Metrix variant, giving its display name, fixed width and a French
 * description built from that width.
 */
using System;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex
{
    [Serializable]
    public class Metrix100 : Metrix
    {
        #region Properties

        public override string Description
        {
            get
            {
                // Width is read back rather than hard-coded, so the text follows it.
                return "Largeur : " + Width.Centimeter + " cm\n\n" +
                       "Adapté pour la maçonnerie lourde et le stockage de matériaux (classe 6).";
            }
        }

        public override string Name
        {
            get { return "Metrix 100"; }
        }

        public override Length Width
        {
            get { return Length.FromMeter(1M); }
        }

        #endregion
    }
}
