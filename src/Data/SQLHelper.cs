/*
 * Offers the same user and score operations as the Firebase helper, but against a local SQLite
 * file, BOOSTER.db3, in the documents folder. All methods share one static connection, and each
 * access runs inside a lock on one static object, so calls from different threads take turns. The
 * methods are marked async but contain no await, so they run synchronously on the caller's thread
 * and return completed tasks. Scores are kept as SQLScores, with each end as a string, and errors
 * are turned into null or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Globalization;
using SQLite;
using PCLStorage;
using BOOSTER.Models;

namespace BOOSTER.Data
{
    public class SQLHelper
    {
        /// <summary>
        /// Guards database, including the steps that close it and replace it.
        /// </summary>
        static object locker = new object();
        /// <summary>
        /// Opened when the type is first used, before any instance is created.
        /// </summary>
        public static SQLiteConnection database = GetConnection();
        /// <summary>
        /// Creating an instance closes the shared connection and opens a new one on the same file;
        /// other callers wait on the lock until the swap is done.
        /// </summary>
        public SQLHelper()
        {
            lock (locker)
            {
                database.Close();
                database = GetConnection();
            }
        }


        /// <summary>
        /// Joins the documents folder and the file name into a path and opens a connection on it.
        /// </summary>
        public static SQLiteConnection GetConnection()
        {
            var sqliteFilename = "BOOSTER.db3";
            string documentsPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            var path = PortablePath.Combine(documentsPath, sqliteFilename);
            return new SQLiteConnection(path, true);
        }


        public static async Task<List<Users>> GetAllUsers()
        {
            lock (locker)
            {
                try
                {
                    // Copies each row into a new Users object; any exception yields null instead
                    // of a list.
                    return database.Table<Users>().Select(item => new Users
                    {
                        Username = item.Username,
                        Password = item.Password,
                        Salt = item.Salt
                    }).ToList();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }


        public static async Task<bool> AddUser(string username, string password, string salt)
        {
            lock (locker)
            {
                try
                {
                    var newUser = new Users { Username = username, Password = password, Salt = salt };
                    // Username is the primary key, so inserting an existing username throws, and
                    // the method returns false instead of adding a duplicate.
                    database.Insert(newUser);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        public static async Task<Users> GetUser(string username)
        {
            lock (locker)
            {
                try
                {
                    // The primary key lets this match at most one row; an unknown username gives
                    // null.
                    return database.Table<Users>().Where(x => x.Username == username).FirstOrDefault();
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public static async Task<bool> UpdatePassword(string username, string newPass, string salt)
        {
            lock (locker)
            {
                // Like the constructor, this swaps in a new connection while the lock is held,
                // before the row is read.
                database.Close();
                database = GetConnection();
                try
                {
                    // For an unknown username this is null, the next assignment throws, and the
                    // method returns false.
                    var toUpdatePerson = database.Table<Users>().Where(x => x.Username == username).FirstOrDefault();
                    toUpdatePerson.Username = username;
                    toUpdatePerson.Password = SecurePasswordHasher.Hash(newPass, salt);
                    toUpdatePerson.Salt = salt;
                    // Update locates the row by its primary key, Username, so the row keeps its
                    // key and gets the new hash and salt.
                    database.Update(toUpdatePerson);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public static async Task<bool> AddScore(string Username, string end1, string end2, string end3, string end4, string end5, string end6, string end7, string end8, string end9, string end10)
        {
            lock (locker)
            {
                try
                {
                    // create timestamp of session
                    var UserTimeFormatted = DateTime.Now.ToString("g", CultureInfo.CreateSpecificCulture("fr-BE"));

                    // Uses the same minute-precision DTime as the Firebase version, so sessions
                    // saved in the same minute become separate rows with one timestamp.
                    var newScores = new SQLScores
                    {
                        DTime = UserTimeFormatted,
                        Username = Username,
                        end1 = end1,
                        end2 = end2,
                        end3 = end3,
                        end4 = end4,
                        end5 = end5,
                        end6 = end6,
                        end7 = end7,
                        end8 = end8,
                        end9 = end9,
                        end10 = end10
                    };
                    database.Insert(newScores);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public static async Task<List<SQLScores>> GetAllScores(string username)
        {
            lock (locker)
            {
                try
                {
                    // Reads every user's rows, then filters in memory; a row with a null Username
                    // makes Equals throw, and the result becomes null.
                    return database.Table<SQLScores>().Select(item => new SQLScores
                    {
                        DTime = item.DTime,
                        Username = item.Username,
                        end1 = item.end1,
                        end2 = item.end2,
                        end3 = item.end3,
                        end4 = item.end4,
                        end5 = item.end5,
                        end6 = item.end6,
                        end7 = item.end7,
                        end8 = item.end8,
                        end9 = item.end9,
                        end10 = item.end10
                    }).ToList().Where(a => a.Username.Equals(username)).ToList();
                }
                catch (Exception)
                {
                    return null;
                }

            }
        }

        public static async Task<List<SQLScores>> GetAllScoresFromDate(string username, string date)
        {
            lock (locker)
            {
                try
                {
                    // date must equal the whole DTime string, time included, for a row to match.
                    return database.Table<SQLScores>().Select(item => new SQLScores
                    {
                        DTime = item.DTime,
                        Username = item.Username,
                        end1 = item.end1,
                        end2 = item.end2,
                        end3 = item.end3,
                        end4 = item.end4,
                        end5 = item.end5,
                        end6 = item.end6,
                        end7 = item.end7,
                        end8 = item.end8,
                        end9 = item.end9,
                        end10 = item.end10
                    }).ToList().Where(a => a.Username.Equals(username) && a.DTime.Equals(date)).ToList();
                }
                catch (Exception)
                {
                    return null;
                }

            }
        }

        public static async Task<SQLScores> GetScore(string username, string sessionDate)
        {
            lock (locker)
            {
                try
                {
                    // Returns the first row that matches both the user and the exact timestamp, or
                    // null if none does.
                    return database.Table<SQLScores>().Where(a => a.Username == username && a.DTime == sessionDate).FirstOrDefault();
                }
                catch (Exception)
                {
                    return null;
                }

            }
        }
    }
}
