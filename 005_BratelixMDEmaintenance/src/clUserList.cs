/*
 * Keeps the user accounts and saves them as XML. GetUser matches usernames ignoring case, while
 * ModifyUser and RemoveUser match case-sensitively. SaveDataSecure serializes into a working file,
 * then SaveData swaps it into the final path, keeping the previous final file aside until the new
 * one is in place; LoadData reads such a file back. Passwords and levels in clUser are encrypted
 * with a key that includes the username, so changing a username means re-encrypting both.
 */
using System;
using System.Collections.Generic;

using Bratelix.Algoritmic.v2;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Microsoft.VisualBasic;

namespace Bratelix.MDE.maintenance
{

    [System.Serializable()]
    public class clUserList
    {


        public List<clUser> listOfUsers;

        public clUserList()
        {
            listOfUsers = new List<clUser>();
        }

        /// <summary>
        /// Replaces, at the same position, the stored user whose username equals UserNew.username
        /// (ordinal, case-sensitive). With several matches the last one is replaced; with none the
        /// list is unchanged.
        /// </summary>
        public void ModifyUser(clUser UserNew)
        {
            int indexUser = -1;
            foreach (var x in listOfUsers)
            {

                if (string.Equals(x.username, UserNew.username) == true)
                {
                    indexUser = listOfUsers.IndexOf(x);
                }

            }

            if (indexUser < 0)
            {
                return;
            }
            listOfUsers.RemoveAt(indexUser);
            listOfUsers.Insert(indexUser, UserNew);
        }
        public clUser GetUser(string UserName)
        {
            // Cerco se l'utente è effettivamente registrato
            foreach (var x in this.listOfUsers)
            {
                // Lower-cases both names and maps a null result to empty, so "Admin" finds "admin"
                // and a null stored name matches a null or empty query.
                if (string.Equals(Strings.LCase(x.username) ?? "", Strings.LCase(UserName) ?? "") == true)
                {
                    return x;
                }

            }
            // No match returns a blank user instead of null, so callers must check its fields, for
            // example a null username, to detect absence.
            return new clUser();
        }

        public clUserList GetCopy()
        {
            clUserList copy = new clUserList();
            clUser x = default(clUser);

            foreach (var x_loopVariable in this.listOfUsers)
            {
                x = x_loopVariable;
                copy.listOfUsers.Add(x.GetCopy());
            }

            return copy;
        }

        /// <summary>
        /// Deletes any old working file, writes the list to FileName as indented UTF-16 XML, then
        /// calls SaveData to move it to FinalFile. Any exception while writing returns at once, so
        /// FinalFile keeps its earlier content and the working file may be left partial.
        /// </summary>
        public void SaveDataSecure(string FileName, string FinalFile)
        {

            if (File.Exists(FileName))
            {
                File.Delete(FileName);
            }

            XmlSerializer xml = new XmlSerializer(typeof(clUserList));
            XmlSerializerNamespaces serializernamespace = new XmlSerializerNamespaces();

            serializernamespace.Add("FileType", "UsersData");

            try
            {
                using (FileStream myfile = new FileStream(FileName, FileMode.Create))
                {
                    XmlTextWriter writer = new XmlTextWriter(myfile, new System.Text.UnicodeEncoding());
                    writer.Formatting = Formatting.Indented;
                    xml.Serialize(writer, this, serializernamespace);
                    writer.Flush();
                    writer.Close();
                }
            }
            catch (Exception m)
            {
                return;
            }


            // Reached only after the write succeeded, because the catch above returns before it.
            SaveData(FileName, FinalFile);

        }

        /// <summary>
        /// Swaps the working file into place: the existing final file is renamed to FinalFile.temp,
        /// the working file takes its name, and the .temp file is deleted. Until that last step the
        /// old data still exists under one of the two names. Nothing happens when the working file
        /// is missing.
        /// </summary>
        private void SaveData(string FileName, string FinalFile)
        {
            if (File.Exists(FileName))
            {
                if (File.Exists(FinalFile))
                {
                    FileSystem.Rename(FinalFile, FinalFile + ".temp");
                }

                FileSystem.Rename(FileName, FinalFile);

                if (File.Exists(FinalFile + ".temp"))
                {
                    File.Delete(FinalFile + ".temp");
                }
            }

        }

        /// <summary>
        /// Reads from FileName and returns a new list without touching this instance. A missing
        /// file or any exception, such as malformed XML, gives null rather than an empty list.
        /// </summary>
        public clUserList LoadData(string FileName)
        {
            clUserList dataUser = new clUserList();
            if (File.Exists(FileName) == true)
            {
                try
                {

                    XmlSerializer xml = new XmlSerializer(typeof(clUserList));
                    using (FileStream myfile = new FileStream(FileName, FileMode.Open))
                    {
                        XmlTextReader reader = new XmlTextReader(myfile);
                        // A null resolver stops the reader from fetching external DTDs or entities
                        // that the file references.
                        reader.XmlResolver = null;
                        dataUser = (clUserList)xml.Deserialize(reader);
                        reader.Close();
                        return dataUser;
                    }

                }
                catch (Exception m)
                {
                    return null;
                }



            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Writes a fresh user file with three accounts: Name as Administrator, whose password is
        /// its own username encrypted, so the first login password equals Name; a technician
        /// account; and MachineBase with the FictiveUser level. Each level is stored as its
        /// encrypted integer value, which GetRealUserLevel can parse just as it parses a name.
        /// </summary>
        public void BuildStandardFile(string FileName, string Name, string FinalFile)
        {
            clUser x;
            clUserList standardData = new clUserList();

            x = new clUser();
            x.username = Name;
            x.password = clAlgoritmic.EncryptString(x.username, "<USER_KEY_PREFIX>" + x.username);
            x.userLevel = clAlgoritmic.EncryptString(Convert.ToString((int)userLevelEnum.Administrator), "<USER_KEY_PREFIX>" + x.username);
            standardData.listOfUsers.Add(x);
            x = null;

            x = new clUser();
            x.username = "Bratelix Technician";
            x.password = clAlgoritmic.EncryptString("<TECHNICIAN_PASSWORD>", "<USER_KEY_PREFIX>" + x.username);
            x.userLevel = clAlgoritmic.EncryptString(Convert.ToString((int)userLevelEnum.AdministratorBratelix), "<USER_KEY_PREFIX>" + x.username);
            standardData.listOfUsers.Add(x);
            x = null;

            x = new clUser();
            x.username = "MachineBase";
            x.password = clAlgoritmic.EncryptString("<MACHINE_BASE_PASSWORD>", "<USER_KEY_PREFIX>" + x.username);
            x.userLevel = clAlgoritmic.EncryptString(Convert.ToString((int)userLevelEnum.FictiveUser), "<USER_KEY_PREFIX>" + x.username);
            standardData.listOfUsers.Add(x);
            x = null;
            standardData.SaveDataSecure(FileName, FinalFile);

        }

        /// <summary>
        /// Works on a copy of UsersArchive, not on this list, and returns it without any user whose
        /// username equals UserName exactly.
        /// </summary>
        public clUserList RemoveUser(string UserName, clUserList UsersArchive)
        {
            int i = default(int);
            clUserList listobj = new clUserList();
            clUser user = new clUser();

            listobj = UsersArchive.GetCopy();
            // Cerco se l'utente è effettivamente registrato
            for (i = (listobj.listOfUsers.Count - 1); i >= 0; i += -1)
            {
                user = listobj.listOfUsers[i];

                if (string.Equals(user.username, UserName))
                {
                    // Walking from the end stops RemoveAt from shifting entries not yet visited:
                    // with [a, b, a] and UserName a, index 2 and then index 0 are removed, leaving
                    // [b].
                    listobj.listOfUsers.RemoveAt(i);
                }

            }

            return listobj;

        }

    }
    #region "users"

    /// <summary>
    /// One account. CheckPasswd and GetRealUserLevel read password and userLevel as encrypted text,
    /// so set them through encryption, as SetRealUserLevel and BuildStandardFile do.
    /// </summary>
    [Serializable()]
    public class clUser
    {
        public int idUser;
        public string username;
        public string password;
        public string Name;
        public string Surname;
        public string companyName;
        public string companyAddress;
        public string companyAddress2;
        public string companyAddress3;
        public string Telephone;
        public DateTime Day;
        /// <summary>
        /// GetCopy copies the Time total and daily fields below, but clone does not.
        /// </summary>
        public double TimeWorkTotal;
        public double TimeWorkDaily;

        public double TimeDHWorkTotal;
        public double TimeDHWorkDaily;

        public double TimeSpindleWorkTotal;
        public double TimeSpindleWorkDaily;

        public double TimeMultiWorkTotal;
        public double TimeMultiWorkDaily;

        public double TimeInoperateTotal;
        public double TimeInoparateDaily;
        public double TimeInterruptDaily;
        public double TimeInterruptTotal;
        public string Mobile;
        public string email;
        public string userLevel;
        /// <summary>
        /// This field is private, so XmlSerializer does not write it and a loaded user has it null;
        /// GetCopy still copies it.
        /// </summary>
        private string commissionPassword;

        public void SetCommissionPassword(string value)
        {
            this.commissionPassword = value;
        }

        public string GetCommissionPassword()
        {
            return commissionPassword;
        }

        /// <summary>
        /// Decrypts userLevel and parses it with Enum.Parse, which accepts both the integer text
        /// written by BuildStandardFile and the name written by SetRealUserLevel. Any exception,
        /// for example from unparsable text, returns User.
        /// </summary>
        public userLevelEnum GetRealUserLevel()
        {
            try
            {
                return (userLevelEnum)Convert.ToInt32(Enum.Parse(typeof(userLevelEnum), clAlgoritmic.DecryptString(userLevel, "<USER_KEY_PREFIX>" + username)));
            }
            catch (Exception ex)
            {
                return userLevelEnum.User;
            }

        }

        public void SetRealUserLevel(userLevelEnum value)
        {
            // Stores the enum name, not its integer, encrypted under the current username.
            userLevel = clAlgoritmic.EncryptString(value.ToString(), "<USER_KEY_PREFIX>" + username);
        }

        /// <summary>
        /// Copies the login and contact fields, plus the encrypted password and level, onto an
        /// existing user; idUser, the time counters and the commission password are left as they
        /// were.
        /// </summary>
        public void clone(ref clUser destUser)
        {
            destUser.username = this.username;
            destUser.password = this.password;
            destUser.Name = this.Name;
            destUser.Surname = this.Surname;
            destUser.companyName = this.companyName;
            destUser.companyAddress = this.companyAddress;
            destUser.companyAddress2 = this.companyAddress2;
            destUser.companyAddress3 = this.companyAddress3;
            destUser.Telephone = this.Telephone;
            destUser.Mobile = this.Mobile;
            destUser.email = this.email;
            destUser.userLevel = this.userLevel;
        }

        /// <summary>
        /// Encrypts the input with this user's key and compares it with the stored password. For
        /// the two administrator levels, a failed match gets a second test. The input is decrypted
        /// with the same key and compared with the username followed by today's day, month and
        /// year, unpadded.
        /// </summary>
        public bool CheckPasswd(string pswd)
        {
            string em1 = clAlgoritmic.EncryptString(pswd, "<USER_KEY_PREFIX>" + username);
            if (string.Equals(em1, password) == true)
            {
                return true;
            }
            else
            {
                if (GetRealUserLevel() == userLevelEnum.Administrator | GetRealUserLevel() == userLevelEnum.AdministratorBratelix)
                {
                    string passWord = username + DateAndTime.Now.Day.ToString() + DateAndTime.Now.Month.ToString() + DateAndTime.Now.Year.ToString();
                    string em3 = clAlgoritmic.DecryptString(pswd, "<USER_KEY_PREFIX>" + username);
                    if (string.Equals(em3, passWord) == true)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }

        }

        /// <summary>
        /// Returns a new user with every field copied, including the private commission password.
        /// </summary>
        public clUser GetCopy()
        {
            clUser user = new clUser();
            user.commissionPassword = this.commissionPassword;
            user.companyAddress = this.companyAddress;
            user.companyAddress2 = this.companyAddress2;
            user.companyAddress3 = this.companyAddress3;
            user.companyName = this.companyName;
            user.email = this.email;
            user.idUser = this.idUser;
            user.Mobile = this.Mobile;
            user.Name = this.Name;
            user.password = this.password;
            user.Surname = this.Surname;
            user.Telephone = this.Telephone;
            user.userLevel = this.userLevel;
            user.username = this.username;
            user.Day = this.Day;
            user.TimeWorkTotal = this.TimeWorkTotal;
            user.TimeWorkDaily = this.TimeWorkDaily;
            user.TimeDHWorkTotal = this.TimeDHWorkTotal;
            user.TimeDHWorkDaily = this.TimeDHWorkDaily;
            user.TimeSpindleWorkTotal = this.TimeSpindleWorkTotal;
            user.TimeSpindleWorkDaily = this.TimeSpindleWorkDaily;
            user.TimeMultiWorkTotal = this.TimeMultiWorkTotal;
            user.TimeMultiWorkDaily = this.TimeMultiWorkDaily;
            user.TimeInoperateTotal = this.TimeInoperateTotal;
            user.TimeInoparateDaily = this.TimeInoparateDaily;
            user.TimeInterruptDaily = this.TimeInterruptDaily;
            user.TimeInterruptTotal = this.TimeInterruptTotal;
            return user;
        }

    }

    #endregion

}
