/*
 * Holds app-wide constants and a few persisted user settings. GlobalSettings fixes the server
 * address, app name, database name and a store link chosen by platform. SettingsKeys wraps the
 * platform settings store from Plugin.Settings, with one string property per stored key; every
 * getter falls back to that key's default.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Newtonsoft.Json;
using System.Net.Http;

namespace NordeFen
{
    public static class GlobalSettings
    {
        /// <summary>
        /// GetEnvironmentVariable returns null only when the variable is unset, and only then does
        /// the built-in address apply.
        /// </summary>
        public static readonly string WebServerUrl = Environment.GetEnvironmentVariable("WEBSERVER_URL") ?? "https://www.appserver.example/escolaexemplo/";
        public const int versao = 3;
        public const string AppName = "Escola Exemplo";
        /// <summary>
        /// Chosen once at type initialization: Android gets the Play Store link, and every other
        /// platform gets the App Store link.
        /// </summary>
        public static Uri StoreLink = Device.RuntimePlatform == Device.Android ? new Uri("https://play.google.com/store/apps/details?id=com.example.escolaexemplo") : new Uri("https://itunes.apple.com/us/app/escola-exemplo/id000000000?l=pt&ls=1&mt=8");
        public const string DbName = "EscolaExemplo";
    }

    public static class SettingsKeys
    {
        private const string UsuarioKey = "usuario";
        private static readonly string UsuarioDefault = "";

        private const string SenhaKey = "senha";
        private static readonly string SenhaDefault = "";


        private const string NotificationIdKey = "NotificationId";
        private static readonly string NotificationIdDefault = "";

        private const string UuidAppKey = "UuidApp";
        private static readonly string UuidAppDefault = "";

        /// <summary>
        /// Fetched on each access rather than cached, so every property goes through the current
        /// plugin instance.
        /// </summary>
        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }

        /// <summary>
        /// The getter returns the stored value, or the default if the key was never written; the
        /// setter adds or overwrites the entry.
        /// </summary>
        public static string Usuario
        {
            get
            {
                return AppSettings.GetValueOrDefault(UsuarioKey, UsuarioDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(UsuarioKey, value);
            }
        }

        /// <summary>
        /// Read and written like Usuario, under its own key.
        /// </summary>
        public static string Senha
        {
            get
            {
                return AppSettings.GetValueOrDefault(SenhaKey, SenhaDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SenhaKey, value);
            }
        }


        /// <summary>
        /// Read and written like Usuario, under its own key.
        /// </summary>
        public static string NotificationId
        {
            get
            {
                return AppSettings.GetValueOrDefault(NotificationIdKey, NotificationIdDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(NotificationIdKey, value);
            }
        }

        /// <summary>
        /// Read and written like Usuario, under its own key.
        /// </summary>
        public static string UuidApp
        {
            get
            {
                return AppSettings.GetValueOrDefault(UuidAppKey, UuidAppDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(UuidAppKey, value);
            }
        }


    }
}
