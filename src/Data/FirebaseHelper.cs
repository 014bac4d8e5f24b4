/*
 * Reads and writes user records and per-session score records in a Firebase Realtime Database,
 * under the "Users" and "Scores" nodes, through one shared static client. Each read fetches the
 * whole node once with OnceAsync and then filters in memory, so looking up one username or
 * timestamp downloads every record. Every method catches all exceptions and returns null or false
 * instead, so callers must check the result. GetUser and GetScore build on GetAllUsers and
 * GetAllScores. UpdatePassword hashes the new password with SecurePasswordHasher, while AddUser
 * stores its password argument as given.
 */
using BOOSTER.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Firebase.Database;
using Firebase.Database.Query;
using Xamarin.Essentials;
using Xamarin.Forms;


namespace BOOSTER.Data
{
    class FirebaseHelper
    {
        /// <summary>
        /// All methods share this client, and the Child paths below are relative to its base
        /// address.
        /// </summary>
        public static FirebaseClient firebase = new FirebaseClient("https://scores-db.example/");

        public static async Task<List<Users>> GetAllUsers()
        {
            try
            {
                // Copies the three fields into new Users objects and drops the generated Firebase
                // keys; any failure yields null rather than an empty list.
                return (await firebase
                .Child("Users")
                .OnceAsync<Users>()).Select(item => new Users
                {
                    Username = item.Object.Username,
                    Password = item.Object.Password,
                    Salt = item.Object.Salt
                }).ToList();
                
            }
            catch (Exception)
            {
                return null;
            }
        }



        public static async Task<bool> AddUser(string username, string password, string salt)
        {
            try
            {
                // PostAsync adds a child under a newly generated key, so posting the same username
                // twice creates two records rather than replacing one.
                await firebase
                .Child("Users")
                .PostAsync(new Users() { Username = username, Password = password, Salt = salt });
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        public static async Task<Users> GetUser(string username)
        {
            try
            {
                var allUsers = await GetAllUsers();
                // If GetAllUsers returned null, Where throws here and the catch returns null too;
                // when usernames are duplicated, the first fetched record wins.
                return allUsers.Where(a => a.Username == username).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task<bool> UpdatePassword(string username,string newPass, string salt)
        {
            try
            {
                // Keeps the Firebase key, which PutAsync below needs; if no record matches,
                // toUpdatePerson is null, reading Key throws, and the method returns false.
                var toUpdatePerson = (await firebase
                .Child("Users")
                .OnceAsync<Users>()).Where(a => a.Object.Username == username).FirstOrDefault();
                // PutAsync replaces the whole record at that key, so all three fields are written,
                // with the password stored as the salted hash of newPass.
                await firebase
                .Child("Users")
                .Child(toUpdatePerson.Key)
                .PutAsync(new Users() { Username = username, Password = SecurePasswordHasher.Hash(newPass, salt), Salt = salt});

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public static async Task<bool> AddScore(string Username, List<int> end1, List<int> end2, List<int> end3, List<int> end4, List<int> end5, List<int> end6, List<int> end7, List<int> end8, List<int> end9, List<int> end10)
        {
            try
            {
           
                // The "g" format gives the date and the time to the minute in the fr-BE culture;
                // this text identifies the session, so two sessions saved in the same minute share
                // one DTime.
                var UserTimeFormatted = DateTime.Now.ToString("g", CultureInfo.CreateSpecificCulture("fr-BE"));

                await firebase
                .Child("Scores")
                .PostAsync(new Scores()
                {
                    DTime = UserTimeFormatted,
                    Username = Username,
                    End1 = end1,
                    End2 = end2,
                    End3 = end3,
                    End4 = end4,
                    End5 = end5,
                    End6 = end6,
                    End7 = end7,
                    End8 = end8,
                    End9 = end9,
                    End10 = end10
                });
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static async Task<List<Scores>> GetAllScores(string username)
        {
            try
            {
                // Filtering happens after ToList, so a record with a null Username makes Equals
                // throw, and the whole call then returns null.
                return (await firebase
                .Child("Scores")
                .OnceAsync<Scores>()).Select(item => new Scores
                {
                    DTime = item.Object.DTime,
                    Username = item.Object.Username,
                    End1 = item.Object.End1,
                    End2 = item.Object.End2,
                    End3 = item.Object.End3,
                    End4 = item.Object.End4,
                    End5 = item.Object.End5,
                    End6 = item.Object.End6,
                    End7 = item.Object.End7,
                    End8 = item.Object.End8,
                    End9 = item.Object.End9,
                    End10 = item.Object.End10

                }).ToList().Where(a => a.Username.Equals(username)).ToList();

            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task<List<Scores>> GetAllScoresFromDate(string username, string date)
        {
            try
            {
                // date must equal the whole stored DTime string, time included, because Equals
                // compares exactly; a list is returned because several sessions can share one
                // minute.
                return (await firebase
                .Child("Scores")
                .OnceAsync<Scores>()).Select(item => new Scores
                {
                    DTime = item.Object.DTime,
                    Username = item.Object.Username,
                    End1 = item.Object.End1,
                    End2 = item.Object.End2,
                    End3 = item.Object.End3,
                    End4 = item.Object.End4,
                    End5 = item.Object.End5,
                    End6 = item.Object.End6,
                    End7 = item.Object.End7,
                    End8 = item.Object.End8,
                    End9 = item.Object.End9,
                    End10 = item.Object.End10

                }).ToList().Where(a => a.Username.Equals(username) && a.DTime.Equals(date)).ToList();

            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task<Scores> GetScore(string username, string sessionDate)
        {
            try
            {
                var allScores = await GetAllScores(username);
                await firebase.Child("Scores").OnceAsync<Scores>();
                // Matches on both the username and the exact DTime string, and returns the first
                // of any same-minute duplicates, or null if none match.
                return allScores.Where(a => a.Username == username && a.DTime == sessionDate).FirstOrDefault();
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
