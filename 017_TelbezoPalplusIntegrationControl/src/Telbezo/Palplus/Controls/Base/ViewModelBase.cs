using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace Telbezo.Palplus.Controls.Base
{
    /// <summary>
    /// Base for view models that raise PropertyChanged either by name or by a property expression.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void Notify(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// A collection view is refreshed instead of raising PropertyChanged. Null is ignored.
        /// </summary>
        protected void Notify(ICollectionView collectionView)
        {
            if (collectionView != null)
            {
                collectionView.Refresh();
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <typeparam name="T">
        /// The value type of the property that changed.
        /// </typeparam>
        /// <param name="propertyExpresssion">
        /// The expression that evaluates to the property that changed.
        /// </param>
        protected void OnPropertyChanged<T>(Expression<Func<T>> propertyExpresssion)
        {
            // Called as OnPropertyChanged(() => SomeProperty), so renaming the property is checked
            // by the compiler instead of relying on a string.
            string propertyName = this.ExtractPropertyName(propertyExpresssion);
            this.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Extracts the name of a property from an expression.
        /// </summary>
        /// <typeparam name="T">
        /// The value type of the property that changed.
        /// </typeparam>
        /// <param name="propertyExpresssion">
        /// The expression that evaluates to the property that changed.
        /// </param>
        /// <returns>
        /// The name of the property that changed.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// If the specified expression is null.
        /// </exception>
        private string ExtractPropertyName<T>(Expression<Func<T>> propertyExpresssion)
        {
            if (propertyExpresssion == null)
            {
                throw new ArgumentNullException("propertyExpression");
            }

            MemberExpression memberExpression = propertyExpresssion.Body as MemberExpression;
            if (memberExpression == null)
            {
                throw new ArgumentException("The expression is not a member access expression.", "propertyExpression");
            }

            PropertyInfo property = memberExpression.Member as PropertyInfo;
            if (property == null)
            {
                throw new ArgumentException("The member access expression does not access  property.", "propertyExpression");
            }

            // Rejects properties that this instance does not have, so the event only names members
            // of this type or its bases.
            if (!property.DeclaringType.IsAssignableFrom(GetType()))
            {
                throw new ArgumentException("The referenced property belongs to a different type.", "propertyExpression");
            }

            // Passing true also finds non-public getters, so a property with a private get is
            // accepted.
            MethodInfo getter = property.GetGetMethod(true);
            if (getter == null)
            {
                throw new ArgumentException("The referenced property does not have a get method.", "propertyExpression");
            }

            if (getter.IsStatic)
            {
                throw new ArgumentException("The referenced property is a static property.", "propertyExpression");
            }

            return memberExpression.Member.Name;
        }
    }
}
