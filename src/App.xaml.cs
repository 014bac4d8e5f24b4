/*
 * Starts the app by reading current network access and passing it to the login page, lazily
 * creating one shared SQLHelper, and creating the database file with its Users and SQLScores
 * tables on first launch.
 */
using System;

using Xamarin.Essentials;
using Xamarin.Forms;

using BOOSTER.Data;
using BOOSTER.Models;
using System.IO;
using SQLite;

namespace BOOSTER
{
    public partial class App : Application
    {
        /// <summary>
        /// Created on first read of Database and reused afterwards.
        /// </summary>
        static SQLHelper database;
        public static SQLiteConnection databaseCon;
        public NetworkAccess currentNetworkStatus { get; set; }

        public App()
        {
            InitializeComponent();
            // Read once here, so later connectivity changes are not reflected.
            currentNetworkStatus = Connectivity.NetworkAccess;
            MainPage = new LoginView(currentNetworkStatus);
        }

        public static SQLHelper Database
        {
            get
            {
                if (database == null)
                {
                    database = new SQLHelper();

                }


                return database;
            }
        }

        protected override void OnStart()
        {
            string dbFileName = "BOOSTER.db3";
            string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string filePath = PCLStorage.PortablePath.Combine(folderPath, dbFileName);
            // Tables are created only when the file is missing.
            if (!File.Exists(filePath))
            {
                File.Create(filePath).Dispose();
                // databaseCon is assigned only on this first-run path and otherwise stays null.
                databaseCon = SQLHelper.GetConnection();
                databaseCon.CreateTable<Users>();
                databaseCon.CreateTable<SQLScores>();
            }

        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
