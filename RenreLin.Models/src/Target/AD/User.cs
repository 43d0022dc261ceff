/*
 * Builds Active Directory user objects for inserts and updates. An insert user is created straight
 * from an employee record. An update user copies the employee id and employee from an existing
 * `ADUser`, then uses reflection to copy only the properties whose `Mappable` attribute has
 * `ApplyOnUpdate` set. Each copied value goes into the property of the same name on the new
 * object.
 */
using System;
using System.Reflection;
using RenreLin.Models.Source;
using RenreLin.Models.Source.Ready;
using System.Linq;

namespace RenreLin.Models.Target.AD {
    /// <summary>
    /// Insert AD User
    /// </summary>
    public class ADInsertUser : ADUser {

        /// <summary>
        /// User object
        /// </summary>
        /// <param name="employee">Employee object</param>
        /// <param name="sourceType">Source Type</param>
        public ADInsertUser(Employee employee, string sourceType) : base(sourceType) {

            employeeID = employee.EmployeeId;
            this.Employee = employee;
        }
    }

    /// <summary>
    /// Update AD User
    /// </summary>
    public class ADUpdateUser : ADUser {

        /// <summary>
        /// AD method
        /// </summary>
        /// <param name="user">user obj</param>
        /// <param name="sourceType">source type</param>
        public ADUpdateUser(ADUser user, string sourceType): base(sourceType) {
            this.employeeID = user.employeeID;
            this.Employee = user.Employee;

            // Reads the properties of the passed user's runtime type, so properties declared on a
            // subclass are included when they carry `Mappable`.
            var onUpdateProperties = user.GetType().GetProperties()
                .Where(p => Attribute.IsDefined(p, typeof(Mappable)));
            
            foreach (PropertyInfo p in onUpdateProperties)
            {
                var prop = p.GetCustomAttributes(typeof(Mappable), true).Cast<Mappable>().SingleOrDefault();
                if (prop.ApplyOnUpdate)
                {
                    // The destination is looked up by name on this object's own type. Properties
                    // whose `ApplyOnUpdate` is false are left at whatever the base constructor
                    // set.
                    PropertyInfo destProp = this.GetType().GetProperty(p.Name);
                    destProp.SetValue(this, p.GetValue(user));
                }
            }
        }
    }
}
