/*
 * Supplies change notification for the model classes. NotifyPropertyChanged raises PropertyChanged
 * by name, and the extension method lets callers pass a lambda such as p => p.Key instead of a
 * string.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace EternalDict.Model
{
    public class PropertyChangedBase:INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;  

        public void NotifyPropertyChanged(string propertyName)
        {
            // When there are no subscribers, the notification does nothing.
            if (PropertyChanged!=null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        
    }
    public static class PropertyChangedBaseEx
    {
        public static void NotifyPropertyChanged<T, TProperty>(this T propertyChangedBase, Expression<Func<T, TProperty>> expression)
            where T : PropertyChangedBase
        {
            var lambdaExpression = expression as LambdaExpression;
            if (lambdaExpression != null)
            {
                // The property name comes from the member access in the lambda body, so p => p.Key
                // gives "Key"; a body that is not a member access, such as a constant, throws
                // ArgumentException.
                var memberExpression = lambdaExpression.Body as MemberExpression;
                if (memberExpression != null)
                {  
                        var propertyName = memberExpression.Member.Name;
                        propertyChangedBase.NotifyPropertyChanged(propertyName); 
                }
                else { throw new ArgumentException("expression"); }
            }
        }  
    }

}
