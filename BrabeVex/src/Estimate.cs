/*
 * Builds the next estimate number from settings as the year's last two digits, the writer's
 * initials and the last used number plus one. It does not store the new number back.
 */
using System.Linq;
using System.Text;
using BrabeVex.Properties;

namespace BrabeVex
{
	public class Estimate
	{
		public static string getNextNumberproject() {

			string year = Settings.Default.EstimateYear.ToString().Substring(2, 2);
			string initials = Settings.Default.EstimateWriterInitials;
			string lastNumber = (Settings.Default.EstimateLastUsedNumber + 1).ToString();

			StringBuilder number = new StringBuilder();
			// The number is left-padded with zeros to four digits. For example, last used number
			// 41 with initials "AB" gives "yy-AB-0042".
			number.Append('0', 4 - lastNumber.Length);
			number.Append(lastNumber);

			return year + "-" + initials + "-" + number.ToString();
		}
	}
}
