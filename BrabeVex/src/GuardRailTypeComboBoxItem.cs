/*
 * Combo box items for guard-rail types. FillComboBox rebuilds a list from optional None and
 * Permanent entries plus an always-present Ledgers entry. SelectValue picks an entry by enum
 * value, and ToString shows each value's translated name.
 */
using System.Windows.Forms;

//------------------------------------------------------------------------------

namespace BrabeVex
{
	public struct GuardRailTypeComboBoxItem
	{
		public GuardRailTypeEnum Value;

		//----------------------------------------------------------------------

		public static void FillComboBox( ComboBox cb )
		{
			// Offers all three types and therefore selects None first.
			FillComboBox( cb, true, true );
		}

		//----------------------------------------------------------------------

		public static void FillComboBox( ComboBox cb, bool allowNone, bool includePermanent )
		{
			// Clears the list and refills it in the order None, Permanent, Ledgers. Ledgers is
			// always present. The first entry is selected, e.g. Permanent when allowNone is false
			// and includePermanent is true.
			cb.BeginUpdate();

			cb.Items.Clear();

			if ( allowNone )
				cb.Items.Add( new GuardRailTypeComboBoxItem { Value = GuardRailTypeEnum.None } );

			if ( includePermanent )
				cb.Items.Add( new GuardRailTypeComboBoxItem { Value = GuardRailTypeEnum.Permanent } );

			cb.Items.Add(
				new GuardRailTypeComboBoxItem { Value = GuardRailTypeEnum.Ledgers } );

			cb.SelectedIndex = 0;

			cb.EndUpdate();
		}

		//----------------------------------------------------------------------

		public static void SelectValue( ComboBox cb, GuardRailTypeEnum value )
		{
			// Clearing first means a missing value leaves nothing selected, for example None on a
			// list filled with allowNone false.
			cb.SelectedIndex = -1;

			for ( int i = 0; i < cb.Items.Count; ++i )
			{
				if ( ( (GuardRailTypeComboBoxItem) cb.Items[ i ] ).Value == value )
				{
					cb.SelectedIndex = i;
					return;
				}
			}
		}

		//----------------------------------------------------------------------

		public override string ToString()
		{
			switch ( Value )
			{
				case GuardRailTypeEnum.None:
					return Translate.NoGuardRail;
				case GuardRailTypeEnum.Ledgers:
					return Translate.LedgerGuardRail;
				case GuardRailTypeEnum.Permanent:
					return Translate.PermanentGuardRail;
				// Any value other than the three listed ones is shown with the translated unknown
				// text.
				default:
					return Translate.Unknown;
			}
		}
	}
}
