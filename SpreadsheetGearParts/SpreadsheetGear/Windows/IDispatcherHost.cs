/*
 * Host contract: BeginInvoke takes a delegate and an argument array, HandleInputAsync awaits input
 * handling for a sender and event value, and ShowStatus takes status text.
 */
using System;
using System.Threading.Tasks;

namespace SpreadsheetGear.Windows
{
	internal interface IDispatcherHost
	{
		void BeginInvoke(Delegate method, object[] args);
		Task HandleInputAsync(쨯 context, object sender, 킒 e);
		void ShowStatus(string text);
	}
}
