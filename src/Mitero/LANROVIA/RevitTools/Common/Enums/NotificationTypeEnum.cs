namespace Mitero.LANROVIA.RevitTools.Common.Enums
{
	/// <summary>
	/// Enum representing notification options.
	/// </summary>
	public enum NotificationTypeEnum
	{
		Success,
		Error,
		Warning,
		Information,
		Question
	}
}
