/*
 * Reads the platform configuration schema for ten entity kinds from the Pro API and turns each
 * schema entry into a Field with one of four simple data types. GetPlatformConfigFields handles a
 * single entity: it fetches the schema, strips the entity's name prefix from each entry, and maps
 * the source data type to DateTime, Boolean, Numeric or String. GetAllPlatformConfigFields starts
 * the ten lookups at once and joins the non-null results in a fixed order.
 * SetEmployeePlatformConfigProperties runs the same ten lookups. For every field it adds a
 * placeholder value of the matching type to the matching platform config section of the given
 * employee.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenreLin.Models;
using RenreLin.Models.Source.Pro.PlatformConfig;
using RenreLin.TALMENEXService.Pro;
using Environment = RenreLin.Models.Environment;
using Employee = RenreLin.Models.Source.Pro.PlatformConfig.Employee;

namespace RenreLin.Service
{
    /// <summary>
    /// Stateless helpers: each schema lookup creates its own reader, so concurrent calls share no
    /// state.
    /// </summary>
    public static class PlatformConfigSchemaService
    {        public static async Task<List<Field>> GetPlatformConfigFields<T>(T platformConfigBase, Environment environment)
            where T : PlatformConfigBase
        {
            // A fresh reader for every call, bound to the given environment, with RetryAttempts
            // set to 1.
            ProAPIReaderService proAPIReaderService = new ProAPIReaderService(environment)
                { RetryAttempts = 1 };
            // The entity's ToString() both names the schema to request and forms the prefix
            // stripped from each entry name below, so the two always agree.
            var platformConfigSchemaTask =
                proAPIReaderService.GetPlatformConfigSchema(platformConfigBase.ToString());
            
            // Await the asynchronous tasks
            await Task.WhenAll(platformConfigSchemaTask);

            // Retrieve the results from the completed tasks
            var platformConfigSchemaTaskResult = platformConfigSchemaTask.Result;
            // Built before the null check, but a null schema still returns null rather than this
            // empty list.
            var platformConfigFieldList = new List<Field>();

            // Callers treat a null result as "no fields for this entity" and skip it.
            if (platformConfigSchemaTaskResult == null)
            {
                return null;
            }

            // Each schema item becomes exactly one Field, in the order the schema returns them.
            foreach (var item in platformConfigSchemaTaskResult)
            {
                // If ToString() returned "Person", then "platformConfig.Person_Nickname" becomes
                // "Nickname". Replace removes every occurrence of the prefix, not only a leading
                // one. A name without the prefix passes through unchanged.
                var propertyName = item.name.Replace("platformConfig." + platformConfigBase.ToString() + "_", "");
                // A name that starts with a digit gets a leading underscore, so "2ndPhone" becomes
                // "_2ndPhone".
                if (Char.IsDigit(propertyName[0]))
                {
                    propertyName = "_" + propertyName;
                }

                // Both the table-like first argument and the entity type come from the entity's
                // EntityType. The displayName is passed for both the third and fourth arguments,
                // and the two flags are always false.
                var platformConfigField = new Field(platformConfigBase.EntityType.ToString(),
                    propertyName,
                    item.displayName,
                    item.displayName,
                    platformConfigBase.EntityType,   
                    false,
                    false);

                // Collapses the many source data types into the four names that
                // SetEmployeePlatformConfigProperties switches on. A null dataType matches no case
                // and falls to the default.
                switch (item.dataType)
                {
                    case "Date":
                    case "Time":
                    case "DateTime":
                        platformConfigField.DataType = "DateTime";
                        break;
                    case "Boolean": // for a single checkbox or radio button
                        platformConfigField.DataType = "Boolean";
                        break;
                    case "Decimal":
                    case "Integer":
                    case "Percent":
                    case "Money":
                    case "USDollars":
                    case "WholeNumber":
                        // Money, percentages and whole numbers are all treated alike as Numeric.
                        platformConfigField.DataType = "Numeric"; // numbers
                        break;
                    // These explicit cases give the same result as the default, so any unlisted or
                    // unknown type also ends up as String.
                    case "Text":
                    case "Guid":
                    case "ExternalURL":
                    case "PhoneNumber":
                    case "SingleValueBusinessRule":
                    case "USPhoneNumber":
                        platformConfigField.DataType = "String";
                        break;
                    default:
                        platformConfigField.DataType = "String";
                        break;
                }
                platformConfigFieldList.Add(platformConfigField);
            }

            // A schema that came back with no items also yields null, so this method never returns
            // an empty list.
            if (platformConfigFieldList.Count == 0)
            {
                return null;
            }

            return platformConfigFieldList;
        }

        /// <summary>
        /// All ten requests start before any is awaited, so they run concurrently. The OrgLevel
        /// constructor argument selects levels 1 to 4.
        /// </summary>
        public static async Task<List<Field>> GetAllPlatformConfigFields(Environment environment)
        {
            try
            {
                var personFieldsTask =
                    GetPlatformConfigFields<Person>(new Person(), environment);
                var employmentFieldsTask =
                    GetPlatformConfigFields<Employment>(new Employment(), environment);
                var employeeFieldsTask =
                    GetPlatformConfigFields<Employee>(new Employee(), environment);
                var jobFieldsTask =
                    GetPlatformConfigFields<Job>(new Job(),environment);
                var locationFieldsTask =
                    GetPlatformConfigFields<Location>(new Location(),environment);
                var orgLevel1FieldsTask =
                    GetPlatformConfigFields<OrgLevel>(new OrgLevel(1),environment);
                var orgLevel2FieldsTask =
                    GetPlatformConfigFields<OrgLevel>(new OrgLevel(2),environment);
                var orgLevel3FieldsTask =
                    GetPlatformConfigFields<OrgLevel>(new OrgLevel(3),environment);
                var orgLevel4FieldsTask =
                    GetPlatformConfigFields<OrgLevel>(new OrgLevel(4),environment);
                var addressFieldsTask =
                    GetPlatformConfigFields<Address>(new Address(),environment);
                
                // If any lookup throws, this await throws too, so one failing entity fails the
                // whole call and no partial list is returned.
                await Task.WhenAll(
                    personFieldsTask,
                    employmentFieldsTask,
                    employeeFieldsTask,
                    jobFieldsTask,
                    locationFieldsTask,
                    orgLevel1FieldsTask,
                    orgLevel2FieldsTask,
                    orgLevel3FieldsTask,
                    orgLevel4FieldsTask,
                    addressFieldsTask
                );
                
                // Every task has completed by this point, so reading Result returns at once
                // without blocking.
                var personFieldList = personFieldsTask.Result;
                var employmentFieldList = employmentFieldsTask.Result;
                var employeeFieldList = employeeFieldsTask.Result;
                var jobFieldList = jobFieldsTask.Result;
                var locationFieldList = locationFieldsTask.Result;
                var orgLevel1FieldList = orgLevel1FieldsTask.Result;
                var orgLevel2FieldList = orgLevel2FieldsTask.Result;
                var orgLevel3FieldList = orgLevel3FieldsTask.Result;
                var orgLevel4FieldList = orgLevel4FieldsTask.Result;
                var addressFieldList = addressFieldsTask.Result;

                // Concatenates in a fixed order (Person, Employment, Employee, Job, Location,
                // OrgLevel 1 to 4, Address) and skips null lists. If every lookup returned null,
                // the result is an empty list, not null.
                var fieldList = new List<Field>();
                if (personFieldList != null)
                    fieldList.AddRange(personFieldList);
                if (employmentFieldList != null)
                    fieldList.AddRange(employmentFieldList);
                if (employeeFieldList != null)
                    fieldList.AddRange(employeeFieldList);
                if (jobFieldList != null)
                    fieldList.AddRange(jobFieldList);
                if (locationFieldList != null)
                    fieldList.AddRange(locationFieldList);
                if (orgLevel1FieldList != null)
                    fieldList.AddRange(orgLevel1FieldList);
                if (orgLevel2FieldList != null)
                    fieldList.AddRange(orgLevel2FieldList);
                if (orgLevel3FieldList != null)
                    fieldList.AddRange(orgLevel3FieldList);
                if (orgLevel4FieldList != null)
                    fieldList.AddRange(orgLevel4FieldList);
                if (addressFieldList != null)
                    fieldList.AddRange(addressFieldList);

                return fieldList;
            }
            catch (Exception e)
            {
                // Any failure from the lookups reaches the caller as the same exception object.
                throw e;
            }
        }        public static async Task<bool> SetEmployeePlatformConfigProperties(Environment environment, Models.Employee employee)
        {
            // Typed as plain Task, but each Task.Run over an async lambda yields a
            // Task<List<Field>>, which the cast in the loop below depends on.
            var getPlatformConfigFields = new List<Task>();

            getPlatformConfigFields.Add(Task.Run(() =>
                GetPlatformConfigFields<Person>(new Person(), environment)));
            getPlatformConfigFields.Add(Task.Run(() =>
                GetPlatformConfigFields<Employment>(new Employment(), environment)));
            getPlatformConfigFields.Add(Task.Run(() =>
                GetPlatformConfigFields<Employee>(new Employee(), environment)));
            getPlatformConfigFields.Add(Task.Run(() =>
                GetPlatformConfigFields<Job>(new Job(), environment)));
            getPlatformConfigFields.Add(Task.Run(() =>
                GetPlatformConfigFields<Location>(new Location(), environment)));
            getPlatformConfigFields.Add(Task.Run(() =>
                GetPlatformConfigFields<OrgLevel>(new OrgLevel(1), environment)));
            getPlatformConfigFields.Add(Task.Run(() =>
                GetPlatformConfigFields<OrgLevel>(new OrgLevel(2), environment)));
            getPlatformConfigFields.Add(Task.Run(() =>
                GetPlatformConfigFields<OrgLevel>(new OrgLevel(3), environment)));
            getPlatformConfigFields.Add(Task.Run(() =>
                GetPlatformConfigFields<OrgLevel>(new OrgLevel(4), environment)));
            getPlatformConfigFields.Add(Task.Run(() =>
                GetPlatformConfigFields<Address>(new Address(), environment)));
            
            // A failing lookup makes this await throw before any property is set, because the
            // assignment loop runs only afterwards.
            await Task.WhenAll(getPlatformConfigFields);

            // Lists are handled in the order they were added, from Person first to Address last.
            foreach (var item in getPlatformConfigFields)
            {
                var fields = ((Task<List<Field>>)item).Result;
                // Null or empty lists are skipped, so an entity with no schema leaves its section
                // of the employee untouched.
                if (fields != null && fields.Count != 0)
                {
                    // Every field in one list was built with the same EntityType, so the first
                    // field decides which section of employee.PlatformConfig receives the whole
                    // list.
                    EntityTypes entityType = fields[0].EntityType;
                    // Stays null if the entity type is none of the ten cases below.
                    PlatformConfigBase platformConfigBase = null;
                    switch (entityType)
                    {
                        case EntityTypes.PlatformConfigPerson:
                            platformConfigBase = employee.PlatformConfig.Person;
                            break;
                        case EntityTypes.PlatformConfigEmployment:
                            platformConfigBase = employee.PlatformConfig.Employment;
                            break;
                        case EntityTypes.PlatformConfigEmployee:
                            platformConfigBase = employee.PlatformConfig.Employee;
                            break;
                        case EntityTypes.PlatformConfigJob:
                            platformConfigBase = employee.PlatformConfig.Job;
                            break;
                        case EntityTypes.PlatformConfigLocation:
                            platformConfigBase = employee.PlatformConfig.Location;
                            break;
                        case EntityTypes.PlatformConfigOrgLevel1:
                            platformConfigBase = employee.PlatformConfig.OrgLevel1;
                            break;
                        case EntityTypes.PlatformConfigOrgLevel2:
                            platformConfigBase = employee.PlatformConfig.OrgLevel2;
                            break;
                        case EntityTypes.PlatformConfigOrgLevel3:
                            platformConfigBase = employee.PlatformConfig.OrgLevel3;
                            break;
                        case EntityTypes.PlatformConfigOrgLevel4:
                            platformConfigBase = employee.PlatformConfig.OrgLevel4;
                            break;
                        case EntityTypes.PlatformConfigAddress:
                            platformConfigBase = employee.PlatformConfig.Address;
                            break;
                    }
                    foreach (var field in fields)
                    {
                        // Each field gets a fixed sample value of its mapped type: an early
                        // DateTime, the string "validation", false, or the int 12345. The four
                        // case names must stay in step with those produced by
                        // GetPlatformConfigFields. Any other DataType adds nothing.
                        switch (field.DataType)
                        {
                            case "DateTime":
                                //sets a value to the employee for the onprem source
                                platformConfigBase.AddProperty(field.Name, new DateTime(1900, 1, 1));
                                break;
                            case "String":
                                //sets a value to the employee for the onprem source
                                platformConfigBase.AddProperty(field.Name, "validation");
                                break;
                            case "Boolean":
                                //sets a value to the employee for the onprem source
                                platformConfigBase.AddProperty(field.Name, false);
                                break;
                            case "Numeric":
                                //sets a value to the employee for the onprem source
                                platformConfigBase.AddProperty(field.Name, 12345);
                                break;
                        }
                    }
                }
            }

            // Reaching this line means every list was processed. Failures surface as exceptions,
            // never as false.
            return true;
        }
    }
}
