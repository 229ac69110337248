/*
 * Holds static notification settings (a 1440-minute delay, a title and a text) next to two empty
 * methods.
 */
using UnityEngine;

public class Notifikace {

		public static int zaKolikMinut = 1440;
		public static string titulek = "FREE COIN";
		public static string popis = "You got one free coin of continue. Resume your training now!";
		

		public static void NastavNotifikaci()
		{	
		}

		
		
		public static void SmazIconBadge()
		{
		}
	
}
