using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Mitero.LANROVIA.RevitTools.Common.Helpers.Framework
{
	/// <summary>
	/// Base for classes whose properties notify bindings of their changes.
	/// </summary>
	public class NotifyPropertyChanged : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Sets the field and notifies the property named by the expression.
		/// </summary>
		/// <typeparam name="T">Property type</typeparam>
		/// <param name="field">Backing field</param>
		/// <param name="value">New value</param>
		/// <param name="memberExpression">The property, e.g. () => Name</param>
		protected void ChangeAndNotify<T>(ref T field, T value, Expression<Func<T>> memberExpression)
		{
			field = value;
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(((MemberExpression)memberExpression.Body).Member.Name));
		}
	}
}
