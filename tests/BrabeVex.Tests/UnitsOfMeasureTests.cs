/*
 * Tests the units-of-measure types: length conversions and comparisons, products that give area,
 * force and linear load, and the gravity factor for weight.
 */
using Welrotix.UnitsOfMeasure;
using Xunit;

namespace BrabeVex.Tests
{
	public class UnitsOfMeasureTests
	{
		[Fact]
		public void LengthConvertsAndComparesByValue()
		{
			Assert.Equal(0.08m, Length.FromCentimeter(8).Meter);
			Assert.Equal(Length.FromMeter(1.0m), Length.FromMillimeter(1000));
			Assert.True(Length.FromMeter(2) > Length.FromDecimeter(15));
			// A decimal added to a Length is taken as metres.
			Assert.Equal(2.5m, (Length.FromMeter(2) + 0.5m).Meter);
			Assert.Equal(4.5m, (Length.FromMeter(3) * Length.FromMeter(1.5m)).SquareMeter);
		}

		[Fact]
		public void AreaTimesPressureGivesForceInDecaNewtons()
		{
			// A 3 m bay on a 0.7 m scaffold, half of it per upright line, class 3 (2 kN/m²).
			Force f = (Length.FromMeter(3) * Length.FromMeter(0.7m)) / 2 * Pressure.FromKiloNewtonPerSquareMeter(2);
			// Worked number: 3 m × 0.7 m / 2 = 1.05 m², × 2 kN/m² = 2.1 kN = 210 daN.
			Assert.Equal(210m, f.DecaNewton);
			// 210 × 1.5 = 315, and ToString writes the value with a " daN" suffix.
			Assert.Equal("315 daN", (f * 1.5m).ToString());
			Assert.Equal(420m, (f + f).DecaNewton);
		}

		[Fact]
		public void WeightAndLinearLoadUseGravity()
		{
			// One kilogram weighs standard gravity, 9.80665 N.
			Assert.Equal(9.80665m, Weight.FromKilogram(1).Newton);
			Assert.Equal(10m, (Length.FromMeter(2) * Pressure.FromKiloNewtonPerSquareMeter(5)).KiloNewtonPerMeter);
			Assert.Equal(20m, (LinearLoad.FromKiloNewtonPerMeter(10) * Length.FromMeter(2)).KiloNewton);
		}
	}
}
