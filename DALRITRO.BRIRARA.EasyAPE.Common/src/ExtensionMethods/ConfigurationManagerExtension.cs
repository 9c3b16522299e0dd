/*
 * Reads named entries from the appSettings section of the application configuration on every call.
 * It covers three sets of database login details (credential, extern credential and main) and
 * several on/off switches. String getters return the raw value, which is null when the key is
 * absent. Switches are false when the key is missing or empty, and true only for the expected word
 * in any letter case.
 */
using System.Configuration;

namespace DALRITRO.BRIRARA.EasyAPE.Common.ExtensionMethods;

public class ConfigurationManagerExtension : IConfigurationManagerExtension
{
    /// <summary>
    /// Returns true only for the word internal in any letter case; a value with surrounding spaces
    /// gives false.
    /// </summary>
    public bool IsClientInternal()
    {
        var value = ConfigurationManager.AppSettings["ClientLocation"];
        return !string.IsNullOrEmpty(value) && value.ToLower() == "internal";
    }

    public bool IsInDebugMode()
    {
        var value = ConfigurationManager.AppSettings["DebugMode"];
        return !string.IsNullOrEmpty(value) && value.ToLower() == "true";
    }

    public string GetCredentialDatabase()
    {
        return ConfigurationManager.AppSettings["CredentialDatabase"];
    }

    public string GetCredentialDataSource()
    {
        return ConfigurationManager.AppSettings["CredentialDataSource"];
    }

    public string GetCredentialUsername()
    {
        return ConfigurationManager.AppSettings["CredentialUsername"];
    }

    public string GetCredentialPassword()
    {
        return ConfigurationManager.AppSettings["CredentialPassword"];
    }

    public string GetExternCredentialDatasource()
    {
        return ConfigurationManager.AppSettings["ExternCredentialDataSource"];
    }

    public string GetExternCredentialDatabase()
    {
        return ConfigurationManager.AppSettings["ExternCredentialDatabase"];
    }

    public string GetExternCredentialUsername()
    {
        return ConfigurationManager.AppSettings["ExternCredentialUsername"];
    }

    public string GetExternCredentialPassword()
    {
        return ConfigurationManager.AppSettings["ExternCredentialPassword"];
    }

    /// <summary>
    /// Static copies of two extern getters that can be read without an instance; they read the same
    /// keys as GetExternCredentialDatasource and GetExternCredentialDatabase.
    /// </summary>
    public static string ExternCredentialDatasource => ConfigurationManager.AppSettings["ExternCredentialDataSource"];

    public static string ExternCredentialDatabase => ConfigurationManager.AppSettings["ExternCredentialDatabase"];

    public string GetDbDatasource()
    {
        return ConfigurationManager.AppSettings["MainDataSource"];
    }

    public string GetDbDatabase()
    {
        return ConfigurationManager.AppSettings["MainDatabase"];
    }

    public string GetDbUsername()
    {
        return ConfigurationManager.AppSettings["MainUsername"];
    }

    public string GetDbPassword()
    {
        return ConfigurationManager.AppSettings["MainPassword"];
    }

    public bool IsServiceInternal()
    {
        var value = ConfigurationManager.AppSettings["IsInternalService"];
        return !string.IsNullOrEmpty(value) && value.ToLower() == "true";
    }

    public bool ShouldSynchronizeToExtern()
    {
        var value = ConfigurationManager.AppSettings["ShouldSynchronizeToExtern"];
        return !string.IsNullOrEmpty(value) && value.ToLower() == "true";
    }

    public bool IsOpenIdServiceUsedForAuthentication()
    {
        // Unlike the other switches, this one uses bool.TryParse, which also accepts surrounding
        // whitespace; a value that is missing or cannot be parsed leaves result false.
        var value = ConfigurationManager.AppSettings["UseOpenIdServiceForAuthentication"];
        bool.TryParse(value, out var result);
        return result;
    }
}
