/*
 * Models a straight frontage whose length, kept in metres, is range-checked on each set and feeds
 * the scaffolding length reported to Frontage.
 */
using System;
using Welrotix.UnitsOfMeasure;

namespace BrabeVex
{
    [Serializable]
    public class LinearFrontage : Frontage
    {
        #region Fields

        /// <summary>
        /// Upper bound in metres on the frontage length, checked by the Length setter below.
        /// </summary>
        public static readonly decimal MAX_LENGTH = 100;

        /// <summary>
        /// Default 15.2 m is in range, so new instances need no setter call.
        /// </summary>
        private decimal length = 15.2M;

        #endregion

        #region Constructor

        public LinearFrontage()
        {
        }

        #endregion

        #region Properties

        public static decimal MinLength
        {
            get { return 1.2M; }
        }

        #endregion

        #region Frontage Members

        public override Length Length
        {
            get { return Length.FromMeter(length); }
            set
            {
                // Bounds are inclusive; a rejected value leaves length unchanged.
                if (value.Meter < MinLength)
                    throw new ApplicationException("La largeur doit être supérieure à " + MinLength + " m");
				if (value.Meter > MAX_LENGTH)
					throw new ApplicationException("La largeur doit être inférieure à " + MAX_LENGTH + " m");
                length = value.Meter;
            }
        }

        #endregion

        #region Scaffolding Members

        public override Length ScaffoldingMaxLength
        {
            // With offset 0.3: 15.2 - 0.3 - 0.1 = 14.8 m; decimal Math.Round sends midpoints to
            // even.
            get { return Length.FromMeter(Math.Round(length - offset - 0.1M, 1)); }
        }

        #endregion
    }
}
