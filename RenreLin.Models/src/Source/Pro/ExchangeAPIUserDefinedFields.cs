/*
 * Models a record of user-defined fields for one employee. It holds one set of personnel fields
 * and a list of company field sets, each keyed by a company id. Every slot is its own class that
 * pairs a field name with a value whose CLR type is fixed per slot number, so the type of each
 * slot is decided here rather than at run time. Member names are lowercase as declared, so any
 * serializer that maps by property name reads and writes them exactly as spelled; renaming one
 * changes that name.
 */
using System;
using System.Collections.Generic;

namespace RenreLin.Models.Source.Pro
{
    #region Personnel Fields
    /// <summary>
    /// Each slot class pairs the field's name with its value. In string slots like this one the
    /// value can be null, so an unset value stays distinguishable from an empty one.
    /// </summary>
    public class PersonnelUDField01
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class PersonnelUDField02
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// Numeric slot (personnel 03, 04, 10 and 11 are double). Because double is a value type, an
    /// unset value reads as 0 and can't be told apart from a real zero. Text that isn't a number
    /// has no place to go.
    /// </summary>
    public class PersonnelUDField03
    {
        public string field { get; set; }
        public double value { get; set; }
    }

    public class PersonnelUDField04
    {
        public string field { get; set; }
        public double value { get; set; }
    }

    /// <summary>
    /// Date slot (personnel 05, 06, 12 and 13 are DateTime). DateTime is non-nullable, so an unset
    /// value reads as DateTime.MinValue rather than null.
    /// </summary>
    public class PersonnelUDField05
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    public class PersonnelUDField06
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    /// <summary>
    /// Personnel slots 07 through 09 go back to string values, as do 01, 02 and 14.
    /// </summary>
    public class PersonnelUDField07
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class PersonnelUDField08
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class PersonnelUDField09
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class PersonnelUDField10
    {
        public string field { get; set; }
        public double value { get; set; }
    }

    public class PersonnelUDField11
    {
        public string field { get; set; }
        public double value { get; set; }
    }

    public class PersonnelUDField12
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    public class PersonnelUDField13
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    public class PersonnelUDField14
    {
        public string field { get; set; }
        public string value { get; set; }
    }


    /// <summary>
    /// One property per personnel slot, 14 in all. Each slot object starts null and is set
    /// independently, so a caller must null-check a slot before reading its field or value.
    /// </summary>
    public class PersonnelUserDefinedFields
    {
        public PersonnelUDField01 personnelUDField01 { get; set; }
        public PersonnelUDField02 personnelUDField02 { get; set; }
        public PersonnelUDField03 personnelUDField03 { get; set; }
        public PersonnelUDField04 personnelUDField04 { get; set; }
        public PersonnelUDField05 personnelUDField05 { get; set; }
        public PersonnelUDField06 personnelUDField06 { get; set; }
        public PersonnelUDField07 personnelUDField07 { get; set; }
        public PersonnelUDField08 personnelUDField08 { get; set; }
        public PersonnelUDField09 personnelUDField09 { get; set; }
        public PersonnelUDField10 personnelUDField10 { get; set; }
        public PersonnelUDField11 personnelUDField11 { get; set; }
        public PersonnelUDField12 personnelUDField12 { get; set; }
        public PersonnelUDField13 personnelUDField13 { get; set; }
        public PersonnelUDField14 personnelUDField14 { get; set; }
    }
    #endregion

    #region Company Fields
    /// <summary>
    /// Company slots follow their own type layout. They are string for 01–05, 11–15, 21–24 and 29,
    /// DateTime for 06–08, 16–18 and 27–28, and double for 09–10, 19–20 and 25–26. That makes 15
    /// string, 8 date and 6 numeric slots, 29 in total.
    /// </summary>
    public class CompanyUDField01
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField02
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField03
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField04
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField05
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// First company date slot. Like every DateTime slot, it holds DateTime.MinValue when nothing
    /// was assigned.
    /// </summary>
    public class CompanyUDField06
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    public class CompanyUDField07
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    public class CompanyUDField08
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    /// <summary>
    /// First company numeric slot. Like every double slot, it holds 0 when nothing was assigned.
    /// </summary>
    public class CompanyUDField09
    {
        public string field { get; set; }
        public double value { get; set; }
    }

    public class CompanyUDField10
    {
        public string field { get; set; }
        public double value { get; set; }
    }

    public class CompanyUDField11
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField12
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField13
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField14
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField15
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField16
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    public class CompanyUDField17
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    public class CompanyUDField18
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    public class CompanyUDField19
    {
        public string field { get; set; }
        public double value { get; set; }
    }

    public class CompanyUDField20
    {
        public string field { get; set; }
        public double value { get; set; }
    }

    public class CompanyUDField21
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField22
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField23
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField24
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    public class CompanyUDField25
    {
        public string field { get; set; }
        public double value { get; set; }
    }

    public class CompanyUDField26
    {
        public string field { get; set; }
        public double value { get; set; }
    }

    public class CompanyUDField27
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    public class CompanyUDField28
    {
        public string field { get; set; }
        public DateTime value { get; set; }
    }

    public class CompanyUDField29
    {
        public string field { get; set; }
        public string value { get; set; }
    }

    /// <summary>
    /// One property per company slot, 29 in all. Each starts null until assigned, and the numbering
    /// of company slots is unrelated to the numbering of personnel slots.
    /// </summary>
    public class CompanyUserDefinedFields
    {
        public CompanyUDField01 companyUDField01 { get; set; }
        public CompanyUDField02 companyUDField02 { get; set; }
        public CompanyUDField03 companyUDField03 { get; set; }
        public CompanyUDField04 companyUDField04 { get; set; }
        public CompanyUDField05 companyUDField05 { get; set; }
        public CompanyUDField06 companyUDField06 { get; set; }
        public CompanyUDField07 companyUDField07 { get; set; }
        public CompanyUDField08 companyUDField08 { get; set; }
        public CompanyUDField09 companyUDField09 { get; set; }
        public CompanyUDField10 companyUDField10 { get; set; }
        public CompanyUDField11 companyUDField11 { get; set; }
        public CompanyUDField12 companyUDField12 { get; set; }
        public CompanyUDField13 companyUDField13 { get; set; }
        public CompanyUDField14 companyUDField14 { get; set; }
        public CompanyUDField15 companyUDField15 { get; set; }
        public CompanyUDField16 companyUDField16 { get; set; }
        public CompanyUDField17 companyUDField17 { get; set; }
        public CompanyUDField18 companyUDField18 { get; set; }
        public CompanyUDField19 companyUDField19 { get; set; }
        public CompanyUDField20 companyUDField20 { get; set; }
        public CompanyUDField21 companyUDField21 { get; set; }
        public CompanyUDField22 companyUDField22 { get; set; }
        public CompanyUDField23 companyUDField23 { get; set; }
        public CompanyUDField24 companyUDField24 { get; set; }
        public CompanyUDField25 companyUDField25 { get; set; }
        public CompanyUDField26 companyUDField26 { get; set; }
        public CompanyUDField27 companyUDField27 { get; set; }
        public CompanyUDField28 companyUDField28 { get; set; }
        public CompanyUDField29 companyUDField29 { get; set; }
    }

    /// <summary>
    /// Attaches one company's slot set to its company id. Nothing here enforces that company ids in
    /// the surrounding list are unique.
    /// </summary>
    public class CompanyUserDefinedFieldsList
    {
        public string companyId { get; set; }
        public CompanyUserDefinedFields companyUserDefinedFields { get; set; }
    }

    /// <summary>
    /// Root of the record. An employee with two companies carries one personnel set plus two list
    /// entries, each entry holding its own 29 company slots.
    /// </summary>
    public class UserDefinedField
    {
        public string employeeId { get; set; }
        public PersonnelUserDefinedFields personnelUserDefinedFields { get; set; }
        /// <summary>
        /// The list can be null, empty or hold several entries, and callers must handle each of
        /// these cases.
        /// </summary>
        public IList<CompanyUserDefinedFieldsList> companyUserDefinedFieldsList { get; set; }
    }
    #endregion
}
