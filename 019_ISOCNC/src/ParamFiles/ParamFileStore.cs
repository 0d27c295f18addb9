/*
 * Stores three lists of parameter groups as XML files in a module's configuration directory and
 * rebuilds them as GroupsList objects. Once ResolveFilePaths has set the three paths, each
 * GetOrCreate method writes an empty skeleton file if its file is missing and then parses it. The
 * Read methods walk Group, then SubGroup, then either an instance type (parameter definitions plus
 * instances) or a dialog (columns of int or double values). The Save methods rebuild the whole
 * document with the matching Create...XmlElement helpers, so element and attribute names must stay
 * the same on both sides. Image paths are stored with directory tokens and expanded again on read,
 * and parse or write errors appear in a message box instead of being thrown.
 */
using System;
using System.IO;
using System.Xml;
using RalneVo.Base.RCPControls;

using ISOCNC.Param;
using RalneVo.ClassLibraries;
using RalneVo.Base.AlbatrosOLEInterface;
using MessagesCodes = ISOCNC.Param.MessagesCodes;
using MessagesResourceManager = ISOCNC.Param.MessagesResourceManager;

namespace ParamFiles
{
    /// <summary>
    /// Holds per-instance file paths and version, plus static XPath and number-format strings
    /// shared by all instances; one instance serves all three files once ResolveFilePaths has run.
    /// </summary>
    class ParamFileStore
    {
        /// <summary>
        /// Relative XPath for group elements, set to "Groups/Group" by the static constructor; the
        /// Read methods prefix it with ".//" so groups are found at any depth below the root.
        /// </summary>
        static string groupElementSelectionString;
        /// <summary>
        /// Holds a numeric format string ("N3"), not a separator character. Doubles are written
        /// with three decimals and the current culture's group separators, e.g. 1234.5 becomes
        /// "1,234.500" under an English culture.
        /// </summary>
        static string decSepStr;

        RalneVo.ClassLibraries.TpaLanguage tpaLanguage;

        /// <summary>
        /// Set to 1.0 in the constructor; AddVersionInfoToConfig and GetVersionInfo both turn it
        /// into the "1.xxx.0" text of the root Version attribute.
        /// </summary>
        System.Version majorMinorVersion;

        /// <summary>
        /// All three paths are null until ResolveFilePaths runs. groupListFilePath holds
        /// FirstFileName, subGroupListChangedFilePath holds SecondFileName and
        /// subGroupListStandardFilePath holds ThirdFileName; every First, Second and Third method
        /// below uses these fields in that order.
        /// </summary>
        string groupListFilePath;
        string subGroupListChangedFilePath;
        string subGroupListStandardFilePath;

        /// <summary>
        /// Only sets the version and keeps the language object; the file paths still need
        /// ResolveFilePaths.
        /// </summary>
        internal ParamFileStore(RalneVo.ClassLibraries.TpaLanguage _language)
        {
            majorMinorVersion = new System.Version(1, 0);

            tpaLanguage = _language;
        }
        /// <summary>
        /// File names that ResolveFilePaths joins to the module configuration directory; because
        /// they are public non-readonly statics, a change only affects paths resolved afterwards.
        /// </summary>
        public static class FileNames
        {
            public static string FirstFileName = "ISOCNCGroupsListChanged.xml";
            public static string SecondFileName = "ISOCNCGroupsListStandard.xml";
            public static string ThirdFileName = "ISOCNCGroupsListRemoved.xml";
        }
        /// <summary>
        /// Must run before any GetOrCreate, Read or Save call. The module index is cast to int to
        /// pick the configuration directory from TpaIni, so each operating mode gets its own copy
        /// of the three files.
        /// </summary>
        public void ResolveFilePaths(RalneVo.Base.AlbatrosOLEInterface.ModuleIndex opMode)
        {
            string moduleconfigPath = TpaIni.GetDirConfig((int)opMode);

            groupListFilePath = System.IO.Path.Combine(moduleconfigPath, FileNames.FirstFileName);
            subGroupListChangedFilePath = System.IO.Path.Combine(moduleconfigPath, FileNames.SecondFileName);
            subGroupListStandardFilePath = System.IO.Path.Combine(moduleconfigPath, FileNames.ThirdFileName);
        }

        /// <summary>
        /// Vraća sadržaj config fajla <see cref="FileNames.FirstFileName"/>, ili kreira novi ukoliko taj fajl ne postoji
        /// </summary>
        /// <returns>Vraća sadržaj config fajla <see cref="FileNames.FirstFileName"/>, ili kreira novi ukoliko taj fajl ne postoji</returns>
        public GroupsList GetOrCreateFirstGroups()
        {
            // A missing file is first replaced by an empty skeleton, so the following read never
            // reaches its FileNotFoundException. The result can still be null if an existing file
            // fails to parse.
            if (System.IO.File.Exists(groupListFilePath) == false)
                ConfigurationCreate_Changed();

            return ReadFirstGroups();
        }
        /// <summary>
        /// Vraća sadržaj config fajla <see cref="FileNames.SecondFileName"/>, ili kreira novi ukoliko taj fajl ne postoji
        /// </summary>
        /// <returns>Vraća sadržaj config fajla <see cref="FileNames.SecondFileName"/>, ili kreira novi ukoliko taj fajl ne postoji</returns>
        public ISOCNC.Param.GroupsList GetOrCreateSecondGroups()
        {
            // Creates the second file's skeleton with an empty GPLTarget, which ReadSecondGroups
            // turns into an empty list with GPLTarget "".
            if (System.IO.File.Exists(subGroupListChangedFilePath) == false)
                ConfigurationCreate_Standard();

            return ReadSecondGroups();
        }

        /// <summary>
        /// Vraća sadržaj config fajla <see cref="FileNames.ThirdFileName"/>, ili kreira novi ukoliko taj fajl ne postoji
        /// </summary>
        /// <returns>Vraća sadržaj config fajla <see cref="FileNames.ThirdFileName"/>, ili kreira novi ukoliko taj fajl ne postoji</returns>
        public ISOCNC.Param.GroupsList GetOrCreateThirdGroups()
        {
            // Same pattern for the third file; a fresh skeleton reads back as an empty list with
            // GPLTarget "".
            if (System.IO.File.Exists(subGroupListStandardFilePath) == false)
                ConfigurationCreate_Removed();

            return ReadThirdGroups();
        }

        /// <summary>
        /// Metod koji čita tekući xml config fajl <see cref="FileNames.FirstFileName"/>
        /// </summary>
        /// <returns>Vraća popunjen objekat tipa <see cref="ISOCNC.Param.GroupsList"/> </returns>
        public ISOCNC.Param.GroupsList ReadFirstGroups()
        {
            // A missing file is thrown to the caller, while parse errors below are only shown in a
            // message box.
            if (System.IO.File.Exists(groupListFilePath) == false)
            {
                throw new System.IO.FileNotFoundException("XML file: ", groupListFilePath);
            }

            // Stays null if loading fails before the list is created. If a later group fails to
            // parse, the groups added up to that point are returned.
            ISOCNC.Param.GroupsList groupsList = null;
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                // With no resolver, the XmlDocument does not fetch external DTDs or entities that
                // the file might reference.
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(groupListFilePath);

                System.Xml.XmlElement rootElement = xmlDoc.DocumentElement;

                // The first file has no GPLTarget on its root, so the list gets an empty one.
                groupsList = new ISOCNC.Param.GroupsList("");

                // Selects Group elements under any Groups element below the root, in document
                // order.
                string selectPath = ".//" + groupElementSelectionString + " ";

                System.Xml.XmlNodeList selNodesList = rootElement.SelectNodes(selectPath);

                foreach (System.Xml.XmlNode groupXmlNode in selNodesList)
                {
                    ISOCNC.Param.Group group = CreateGroup(groupXmlNode);
                    groupsList.Add(group);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure ends the read here, including a missing id or a non-numeric value in
                // any nested element. The user sees the corrupted-file message followed by the
                // path.
                RCPMessageBox m = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.fileCorruptedError) + groupListFilePath, MessagesResourceManager.GetMessageOf(MessagesCodes.error));
                m.ShowDialog();
            }

            return groupsList;
        }

        /// <summary>
        /// Metod koji čita tekući xml config fajl <see cref="FileNames.SecondFileName"/>
        /// </summary>
        /// <returns>Vraća popunjen objekat tipa <see cref="ISOCNC.Param.GroupsList"/> </returns>
        public ISOCNC.Param.GroupsList ReadSecondGroups()
        {
            if (System.IO.File.Exists(subGroupListChangedFilePath) == false)
            {
                throw new System.IO.FileNotFoundException("XML method DeletedGroupsList FileNotFoundException: ", subGroupListChangedFilePath);
            }

            ISOCNC.Param.GroupsList groupsList = null;
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(subGroupListChangedFilePath);

                System.Xml.XmlElement rootElement = xmlDoc.DocumentElement;

                // A root without GPLTarget throws here, and the method returns null after the
                // message box.
                groupsList = new ISOCNC.Param.GroupsList(rootElement.Attributes["GPLTarget"].Value);

                string selectPath = ".//" + groupElementSelectionString + " ";

                System.Xml.XmlNodeList selNodesList = rootElement.SelectNodes(selectPath);

                foreach (System.Xml.XmlNode groupXmlNode in selNodesList)
                {
                    ISOCNC.Param.Group group = CreateGroup(groupXmlNode);
                    groupsList.Add(group);
                }
            }
            catch (System.Exception ex)
            {
                RCPMessageBox m = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.fileCorruptedError) + subGroupListChangedFilePath, MessagesResourceManager.GetMessageOf(MessagesCodes.error));
                m.ShowDialog();
            }

            return groupsList;
        }

        /// <summary>
        /// Parses the third file the same way ReadSecondGroups parses the second; the root
        /// GPLTarget attribute is required.
        /// </summary>
        public ISOCNC.Param.GroupsList ReadThirdGroups()
        {
            if (System.IO.File.Exists(subGroupListStandardFilePath) == false)
            {
                throw new System.IO.FileNotFoundException("XML method DeletedGroupsList FileNotFoundException: ", subGroupListStandardFilePath);
            }

            ISOCNC.Param.GroupsList groupsList = null;
            try
            {
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
                xmlDoc.XmlResolver = null;

                xmlDoc.Load(subGroupListStandardFilePath);

                System.Xml.XmlElement rootElement = xmlDoc.DocumentElement;

                groupsList = new ISOCNC.Param.GroupsList(rootElement.Attributes["GPLTarget"].Value);

                string selectPath = ".//" + groupElementSelectionString + " ";

                System.Xml.XmlNodeList selNodesList = rootElement.SelectNodes(selectPath);

                foreach (System.Xml.XmlNode groupXmlNode in selNodesList)
                {
                    ISOCNC.Param.Group group = CreateGroup(groupXmlNode);
                    groupsList.Add(group);
                }
            }
            catch (System.Exception ex)
            {
                RCPMessageBox m = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.fileCorruptedError) + subGroupListStandardFilePath, MessagesResourceManager.GetMessageOf(MessagesCodes.error));
                m.ShowDialog();
            }

            return groupsList;
        }

        /// <summary>
        /// Writes e.g. Version="1.xxx.0" for version 1.0, the same text the skeleton writers put in
        /// the root start tag.
        /// </summary>
        void AddVersionInfoToConfig(System.Xml.XmlDocument doc, System.Xml.XmlElement rootElement)
        {
            System.Xml.XmlAttribute versionAttribute = doc.CreateAttribute("Version");
            versionAttribute.Value = majorMinorVersion.Major.ToString() + ".xxx." + majorMinorVersion.Minor.ToString();

            rootElement.Attributes.Append(versionAttribute);
        }

        /// <summary>
        /// Copies the list's GPLTarget onto the root. Only the second and third files carry it,
        /// matching ReadSecondGroups and ReadThirdGroups, which require it.
        /// </summary>
        void AddAttributesToConfig(System.Xml.XmlDocument doc, System.Xml.XmlElement rootElement, ISOCNC.Param.GroupsList groupsList)
        {
            System.Xml.XmlAttribute clashPAGTargetAtrribute = doc.CreateAttribute("GPLTarget");
            clashPAGTargetAtrribute.Value = groupsList.GPLTarget;

            rootElement.Attributes.Append(clashPAGTargetAtrribute);

        }

        /// <summary>
        /// Metod za upisivanje u xml Config File <see cref="FileNames.FirstFileName"/>
        /// </summary>
        /// <param name="groupsList">Lista svih Gruppa koje se nalaze u tom xml fajlu</param>
        public void SaveFirstGroups(ISOCNC.Param.GroupsList groupsList)
        {
            // Saving needs an existing file, normally created through GetOrCreateFirstGroups;
            // otherwise a bare FileNotFoundException reaches the caller.
            if (System.IO.File.Exists(groupListFilePath) == false)
            {
                throw new System.IO.FileNotFoundException();
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            try
            {
                // The existing file is parsed first, so if it no longer loads, the method ends in
                // the catch block without overwriting it.
                doc.Load(groupListFilePath);

                // RemoveAll drops every node, including the XML declaration, so the saved document
                // starts directly with the new root.
                doc.RemoveAll();

                // Same root name as ConfigurationCreate_Changed writes; the reader only looks for
                // Groups/Group below it.
                System.Xml.XmlElement rootElement = doc.CreateElement("GroupsList");

                AddVersionInfoToConfig(doc, rootElement);

                System.Xml.XmlNode groupsElement = rootElement.AppendChild(doc.CreateElement("Groups"));

                // Each Group writes its subgroups, instances and dialogs recursively through
                // CreateXmlElement.
                foreach (ISOCNC.Param.Group grp in groupsList)
                {

                    System.Xml.XmlNode groupXmlElement = CreateXmlElement(doc, grp);

                    groupsElement.AppendChild(groupXmlElement);
                }

                // The root is attached only after it is filled, and Save comes last, so a failure
                // while building saves nothing.
                doc.AppendChild((System.Xml.XmlNode)rootElement);

                doc.Save(groupListFilePath);
            }
            catch (System.Exception ex)
            {
                // Errors are shown as the raw exception text and are not rethrown.
                RCPMessageBox m = new RCPMessageBox(ex.Message);
                m.ShowDialog();

            }
        }
        /// <summary>
        /// Metod za upisivanje u xml Config File <see cref="FileNames.SecondFileName"/>
        /// </summary>
        /// <param name="groupsList">Lista svih Gruppa koje se nalaze u tom xml fajlu</param>
        public void SaveSecondGroups(ISOCNC.Param.GroupsList groupsList)
        {
            if (System.IO.File.Exists(subGroupListChangedFilePath) == false)
            {
                throw new System.IO.FileNotFoundException();
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(subGroupListChangedFilePath);

                doc.RemoveAll();

                // DeletedGroupsList matches ConfigurationCreate_Standard; the reader accepts any
                // root name as long as it has GPLTarget.
                System.Xml.XmlElement rootElement = doc.CreateElement("DeletedGroupsList");

                AddVersionInfoToConfig(doc, rootElement);
                AddAttributesToConfig(doc, rootElement, groupsList);

                System.Xml.XmlNode groupsElement = rootElement.AppendChild((System.Xml.XmlNode)doc.CreateElement("Groups"));

                foreach (Group grp in groupsList)
                    groupsElement.AppendChild(CreateXmlElement(doc, grp));

                doc.AppendChild((System.Xml.XmlNode)rootElement);
                doc.Save(subGroupListChangedFilePath);
            }
            catch (System.Exception ex)
            {
                // Two dialogs in a row: first the exception text, then the localized write-error
                // message with the file path.
                RCPMessageBox m = new RCPMessageBox(ex.Message);
                m.ShowDialog();
                RCPMessageBox writeErrorBox = new RCPMessageBox(MessagesResourceManager.GetMessageOf(MessagesCodes.fileWritingError) + subGroupListChangedFilePath, MessagesResourceManager.GetMessageOf(MessagesCodes.error));
                writeErrorBox.ShowDialog();
            }
        }

        public void SaveThirdGroups(ISOCNC.Param.GroupsList groupsList)
        {
            if (System.IO.File.Exists(subGroupListStandardFilePath) == false)
            {
                throw new System.IO.FileNotFoundException();
            }

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(subGroupListStandardFilePath);

                doc.RemoveAll();

                // RemovedGroupsList matches the skeleton from ConfigurationCreate_Removed.
                System.Xml.XmlElement rootElement = doc.CreateElement("RemovedGroupsList");

                AddVersionInfoToConfig(doc, rootElement);
                AddAttributesToConfig(doc, rootElement, groupsList);

                System.Xml.XmlNode groupsElement = rootElement.AppendChild((System.Xml.XmlNode)doc.CreateElement("Groups"));

                foreach (Group grp in groupsList)
                    groupsElement.AppendChild(CreateXmlElement(doc, grp));

                doc.AppendChild((System.Xml.XmlNode)rootElement);
                doc.Save(subGroupListStandardFilePath);
            }
            catch (System.Exception ex)
            {
                RCPMessageBox m = new RCPMessageBox(ex.Message);
                m.ShowDialog();
            }
        }

        /// <summary>
        /// Replaces any existing file with an empty one and closes it at once. The
        /// ConfigurationCreate methods then open a StreamWriter on the same path, which needs the
        /// file stream to be closed already.
        /// </summary>
        void CreateFile(string filePath)
        {
            if (System.IO.File.Exists(filePath))
                System.IO.File.Delete(filePath);

            using (FileStream fs = System.IO.File.Create(filePath))
            {
            }
        }

        string GetVersionInfo()
        {
            string strMajor = majorMinorVersion.Major.ToString();
            string strMinor = majorMinorVersion.Minor.ToString();

            // The Version attribute of the root start tag, as AddVersionInfoToConfig writes it.
            // For 1.0 it gives "Version=\"1.xxx.0\"".
            return "Version=\"" + strMajor + ".xxx." + strMinor + "\"";
        }

        /// <summary>
        /// Metod za kreiranje Groups config fajla koji se sastoji od jednog elementa root i unutar n lista
        /// </summary>
        void ConfigurationCreate_Changed()
        {
            // All three skeletons have the same shape: declaration, a root with Version (and
            // GPLTarget for the second and third), and an empty Groups element, which reads back
            // as an empty list.
            CreateFile(groupListFilePath);

            using (StreamWriter sw = new StreamWriter(groupListFilePath))
            {
                sw.WriteLine("<?xml version=\"1.0\"?>");
                // E.g. <GroupsList Version="1.xxx.0" >; there is no GPLTarget, which matches
                // ReadFirstGroups.
                sw.WriteLine("<GroupsList" + " " + GetVersionInfo() + " >");
                sw.WriteLine("<Groups>");
                sw.WriteLine("</Groups>");
                sw.WriteLine("</GroupsList>");

                sw.Close();
            }
        }

        /// <summary>
        /// Metod za kreiranje praznog xml fajla sa informacijama o Version
        ///  <see cref="FileNames.SecondFileName"/>
        /// </summary>
        void ConfigurationCreate_Standard()
        {
            CreateFile(subGroupListChangedFilePath);

            using (StreamWriter sw = new StreamWriter(subGroupListChangedFilePath))
            {
                sw.WriteLine("<?xml version=\"1.0\"?>");
                // GPLTarget="" must be present because ReadSecondGroups reads this root attribute
                // without a null check.
                sw.WriteLine("<DeletedGroupsList" + " " + GetVersionInfo() + " GPLTarget=\"\" >");
                sw.WriteLine("<Groups>");
                sw.WriteLine("</Groups>");
                sw.WriteLine("</DeletedGroupsList>");

                sw.Close();
            }
        }

        void ConfigurationCreate_Removed()
        {
            CreateFile(subGroupListStandardFilePath);

            using (StreamWriter sw = new StreamWriter(subGroupListStandardFilePath))
            {
                sw.WriteLine("<?xml version=\"1.0\"?>");
                // Same shape as the second file, with the root name that SaveThirdGroups also
                // uses.
                sw.WriteLine("<RemovedGroupsList" + " " + GetVersionInfo() + " GPLTarget=\"\" >");
                sw.WriteLine("<Groups>");
                sw.WriteLine("</Groups>");
                sw.WriteLine("</RemovedGroupsList>");

                sw.Close();
            }
        }


        /// <summary>
        /// Builds &lt;Group id enabled&gt; with optional ImagePath and DetDescr and an always
        /// present SubGroups element; CreateGroup reads this same shape back.
        /// </summary>
        System.Xml.XmlNode CreateXmlElement(System.Xml.XmlDocument doc, Group grp)
        {
            System.Xml.XmlNode groupXmlNode;

            groupXmlNode = (System.Xml.XmlNode)doc.CreateElement("Group");

            System.Xml.XmlAttribute idAttribute = doc.CreateAttribute("id");
            // The id is written as text, and CreateGroup reads it back with int.Parse, so it must
            // be numeric for the file to stay readable.
            idAttribute.Value = grp.ID;

            groupXmlNode.Attributes.Append(idAttribute);
            // Writes "1" or "0"; on read, only "0" means disabled.
            AppendAttribute(doc, "enabled", grp.Enabled ? "1" : "0", groupXmlNode);

            if (grp.ImageFilePath != null)
            {
                string imagepath = grp.ImageFilePath;
                // Directory prefixes are replaced by tokens before writing, so stored paths do not
                // depend on the current directories; TakeActualImagePath expands them again on
                // read.
                ModifyPathForTokens(ref imagepath);
                AppendElement(doc, "ImagePath", imagepath, groupXmlNode);
            }

            if (grp.DetailedDescription != null)
            {
                System.Xml.XmlNode detDescrNode = AppendChildElement(doc, "DetDescr", groupXmlNode);
                // Only the message id is stored; the read side creates DetailedDescription with
                // that id and empty text.
                AppendAttribute(doc, "MsgID", grp.DetailedDescription.MsgID.ToString(), detDescrNode);
            }

            System.Xml.XmlNode subGroupsXmlNode = AppendChildElement(doc, "SubGroups", groupXmlNode);

            foreach (SubGroup subGrp in grp.SubGroups)
            {
                System.Xml.XmlNode subGroupXmlNode = CreateSubGroupXmlElement(doc, subGrp);

                subGroupsXmlNode.AppendChild(subGroupXmlNode);
            }

            return groupXmlNode;
        }

        /// <summary>
        /// Uses the same id, enabled, ImagePath and DetDescr layout as a group. The body is either
        /// an InstanceType or a DialogType, chosen by whether the subgroup has a dialog;
        /// CreateSubGroup tells the two apart by whether InstanceType is present.
        /// </summary>
        System.Xml.XmlNode CreateSubGroupXmlElement(System.Xml.XmlDocument doc, SubGroup sbgrp)
        {
            System.Xml.XmlNode subGroupXmlNode = doc.CreateElement("SubGroup");

            AppendAttribute(doc, "id", sbgrp.ID, subGroupXmlNode);
            AppendAttribute(doc, "enabled", sbgrp.Enabled ? "1" : "0", subGroupXmlNode);

            if (sbgrp.ImagePathFile != null)
            {
                string imagepath = sbgrp.ImagePathFile;
                ModifyPathForTokens(ref imagepath);
                AppendElement(doc, "ImagePath", imagepath, subGroupXmlNode);
            }

            if (sbgrp.DetailedDescription != null)
            {
                System.Xml.XmlNode detDescrNode = AppendChildElement(doc, "DetDescr", subGroupXmlNode);
                AppendAttribute(doc, "MsgID", sbgrp.DetailedDescription.MsgID.ToString(), detDescrNode);
            }

            // With no dialog, the parameter definitions are written first, then every instance,
            // all inside one InstanceType element.
            if (sbgrp.GetDialog() == null)
            {
                System.Xml.XmlNode instanceTypeNode = AppendChildElement(doc, "InstanceType", subGroupXmlNode);

                instanceTypeNode.AppendChild(CreatePARXmlElement(doc, sbgrp.ParamList));

                System.Xml.XmlNode instancesNode = (System.Xml.XmlNode)doc.CreateElement("Instances");
                instanceTypeNode.AppendChild(instancesNode);

                foreach (ISOCNC.Param.Instance inst in sbgrp.Instances)
                {
                    System.Xml.XmlNode instanceNode = CreateInstanceXmlElement(doc, inst);
                    instancesNode.AppendChild(instanceNode);
                }
            }
            else
                CreateDlgXmlElement(doc, subGroupXmlNode, sbgrp);

            return subGroupXmlNode;
        }

        /// <summary>
        /// Writes DialogType/Dialogs with id and enabled, then Params/DLG carrying GPLTarget,
        /// RowNumber and RecordBasAdr, then one IntCol or DblCol element per column; CreateDialog
        /// reads exactly this path.
        /// </summary>
        void CreateDlgXmlElement(System.Xml.XmlDocument doc, System.Xml.XmlNode parentNode, SubGroup sbgrp)
        {
            ISOCNC.Param.Dialog dlg = sbgrp.GetDialog();

            System.Xml.XmlNode dlgTypeNode = AppendChildElement(doc, "DialogType", parentNode);
            System.Xml.XmlNode dlgNode = AppendChildElement(doc, "Dialogs", dlgTypeNode);

            AppendAttribute(doc, "id", dlg.ID.ToString(), dlgNode);
            AppendAttribute(doc, "enabled", dlg.Enabled ? "1" : "0", dlgNode);

            System.Xml.XmlNode dlgParamsNode = AppendChildElement(doc, "Params", dlgNode);
            System.Xml.XmlNode dlgGPLNode = AppendChildElement(doc, "DLG", dlgParamsNode);

            AppendAttribute(doc, "GPLTarget", dlg.GPLTarget, dlgGPLNode);
            AppendAttribute(doc, "RowNumber", dlg.RowCount.ToString(), dlgGPLNode);
            AppendAttribute(doc, "RecordBasAdr", dlg.StartRowIndex.ToString(), dlgGPLNode);

            System.Xml.XmlNode columnsNode = AppendChildElement(doc, "Columns", dlgGPLNode);

            foreach (Dialog.Column column in dlg.ColumnList)
            {
                System.Xml.XmlNode columnNode = CreateColumn(doc, columnsNode, column);

                // "Witdh" is the attribute name CreateDialog looks up, so both sides must use this
                // spelling.
                AppendAttribute(doc, "Witdh", column.Width.ToString(), columnNode);
                AppendAttribute(doc, "Hidden", column.Hidden.ToString(), columnNode);

                System.Xml.XmlNode detDescrNode = AppendChildElement(doc, "DetDescr", columnNode);
                AppendAttribute(doc, "MsgID", column.MsgID.ToString(), detDescrNode);

                System.Xml.XmlNode rangeNode = AppendChildElement(doc, "Range", columnNode);

                AppendAttribute(doc, "MinValue", column.MinValue.ToString(), rangeNode);
                AppendAttribute(doc, "MaxValue", column.MaxValue.ToString(), rangeNode);

                // Values holds one entry per row from 0 to RowCount-1, so a row's position is
                // given only by order. E.g. RowCount 3 with the value 5 only in row 1 of an int
                // column gives IntVal 0, 5, 0.
                System.Xml.XmlNode valuesNode = AppendChildElement(doc, "Values", columnNode);

                for (int i = 0; i < dlg.RowCount; ++i)
                {
                    if (column.ExistsValue(i))
                    {
                        object valObj = column.GetValue(i);
                        switch (column.Type)
                        {
                            case TypeCode.Int32:
                                {
                                    AppendElement(doc, "IntVal", ((int)valObj).ToString(), valuesNode);
                                    break;
                                }
                            case TypeCode.Double:
                                {
                                    // "N3" gives three decimals with the current culture's
                                    // separators, e.g. 2.5 becomes "2.500".
                                    AppendElement(doc, "DblVal", ((double)valObj).ToString("N3"), valuesNode);
                                    break;
                                }
                            // Column types other than Int32 and Double add no value element for
                            // the row.
                            default:
                                {
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // Rows without a value still get an element so the row count is kept: "0"
                        // for int columns and an empty DblVal for double columns.
                        switch (column.Type)
                        {
                            case TypeCode.Int32:
                                {
                                    AppendElement(doc, "IntVal", "0", valuesNode);
                                    break;
                                }
                            case TypeCode.Double:
                                {
                                    AppendElement(doc, "DblVal", "", valuesNode);
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the column element by type. Anything that is not Int32 is written as DblCol, which
        /// CreateDialog reads back as a double column.
        /// </summary>
        static System.Xml.XmlNode CreateColumn(System.Xml.XmlDocument doc, System.Xml.XmlNode parentNode, Dialog.Column column)
        {
            switch (column.Type)
            {
                case TypeCode.Int32:
                    {
                        return AppendChildElement(doc, "IntCol", parentNode);
                    }
                case TypeCode.Double:
                    {
                        return AppendChildElement(doc, "DblCol", parentNode);
                    }
                default:
                    {
                        return AppendChildElement(doc, "DblCol", parentNode);
                    }
            }
        }

        /// <summary>
        /// Builds &lt;Instance id&gt; with InstName, ImagePath and a ParamVals list. Free
        /// parameters come first, then each category's parameters, all at the same level and keyed
        /// by the PAR attribute, which CreateInstance uses to match values back by name.
        /// </summary>
        System.Xml.XmlNode CreateInstanceXmlElement(XmlDocument doc, Instance instance)
        {
            System.Xml.XmlNode instanceXmlNode;

            instanceXmlNode = (System.Xml.XmlNode)doc.CreateElement("Instance");

            AppendAttribute(doc, "id", instance.ID.ToString(), instanceXmlNode);

            // A null name gives an empty InstName element, which SelectNodeValue reads back as
            // null.
            AppendElement(doc, "InstName", instance.Name == null ? "" : instance.Name, instanceXmlNode);

            // ImagePathFile must not be null here, because ModifyPathForTokens upper-cases it.
            string imagepath = instance.ImagePathFile;
            ModifyPathForTokens(ref imagepath);
            AppendElement(doc, "ImagePath", imagepath, instanceXmlNode);

            XmlNode paramValuesNode = AppendChildElement(doc, "ParamVals", instanceXmlNode);


            foreach (ParametersList.Parameter param in instance.FreeParam)
            {
                string paraVal = TakeActualParamValue(param);
                XmlNode paramNode = AppendElement(doc, "ParamVal", paraVal, paramValuesNode);
                AppendAttribute(doc, "PAR", param.Name, paramNode);
            }

            foreach (ParametersList.Category cat in instance.Categories)
            {
                foreach (ParametersList.Parameter param in cat.Parameters)
                {
                    XmlNode paramNode = AppendElement(doc, "ParamVal", TakeActualParamValue(param), paramValuesNode);
                    AppendAttribute(doc, "PAR", param.Name, paramNode);
                }
            }

            return instanceXmlNode;
        }

        /// <summary>
        /// Formats a parameter's current value. Int32 gives plain digits and Double uses the "N3"
        /// format, e.g. 0.1 becomes "0.100". Any other type is cast to string, so such values must
        /// already be strings.
        /// </summary>
        static string TakeActualParamValue(ParametersList.Parameter param)
        {
            string actParamVal;
            switch (param.ParamType)
            {
                case TypeCode.Int32:
                    actParamVal = ((int)param.Value).ToString();
                    break;
                case TypeCode.Double:
                    actParamVal = ((double)param.Value).ToString(decSepStr);
                    break;
                default:
                    if (param.ParamType == TypeCode.String)
                        actParamVal = (string)param.Value;
                    else
                        actParamVal = (string)param.Value;
                    break;
            }
            return actParamVal;
        }

        /// <summary>
        /// Writes Params with Icon, an optional Help image, the free parameter definitions, and
        /// then, for each category, a Category element followed by its parameters' definitions.
        /// These definitions are siblings of the Category element, not children; a parameter's
        /// category is stored only as its PARDefVal text, e.g. Category Type="Tool" followed by
        /// definitions whose PARDefVal text is "Tool".
        /// </summary>
        System.Xml.XmlNode CreatePARXmlElement(System.Xml.XmlDocument doc, ParametersList parList)
        {
            System.Xml.XmlNode paramListNode = doc.CreateElement("Params");

            AppendAttribute(doc, "Icon", parList.DefaultIconPath, paramListNode);

            // HelpImagePath is written as it is, without token replacement, while
            // CreateParametersList expands tokens in it on read.
            if (!string.IsNullOrEmpty(parList.HelpImagePath))
            {
                XmlNode helpImgNode = AppendChildElement(doc, "Help", paramListNode);
                AppendAttribute(doc, "Type", "Image", helpImgNode);
                AppendElement(doc, "Icon", parList.HelpImagePath, helpImgNode);
            }

            // Free parameters pass null as the category, which leaves their PARDefVal element
            // empty.
            foreach (ParametersList.Parameter param in parList.FreeParam)
                CreateParameterXmlElement(doc, paramListNode, param, null);

            foreach (ParametersList.Category cat in parList.Categories)
            {
                System.Xml.XmlNode categoryNode = AppendChildElement(doc, "Category", paramListNode);
                AppendAttribute(doc, "Type", cat.Name, categoryNode);
                System.Xml.XmlNode dNode = AppendChildElement(doc, "desc", categoryNode);
                AppendAttribute(doc, "MsgID", cat.MsgID.ToString(), dNode);

                foreach (ParametersList.Parameter param in cat.Parameters)
                    CreateParameterXmlElement(doc, paramListNode, param, cat.Name);
            }
            return paramListNode;
        }

        /// <summary>
        /// The element name gives the type (PARDefInt, PARDefDouble, otherwise PARDefString). Type
        /// holds the parameter name, PARDefVal holds the category name and MsgID, and ParamVal
        /// holds the default value.
        /// </summary>
        static void CreateParameterXmlElement(System.Xml.XmlDocument doc, System.Xml.XmlNode parentNode, ParametersList.Parameter par,
            string categoryName)
        {
            System.Xml.XmlNode paramDefNode;

            string defVal;

            switch (par.ParamType)
            {
                case TypeCode.Int32:
                    paramDefNode = AppendChildElement(doc, "PARDefInt", parentNode);
                    defVal = ((int)par.Value).ToString();
                    break;
                case TypeCode.Double:
                    paramDefNode = AppendChildElement(doc, "PARDefDouble", parentNode);
                    defVal = ((double)par.Value).ToString(decSepStr);
                    break;
                default:
                    if (par.ParamType == TypeCode.String)
                        paramDefNode = AppendChildElement(doc, "PARDefString", parentNode);
                    else
                        paramDefNode = AppendChildElement(doc, "PARDefString", parentNode);
                    defVal = (string)par.Value;
                    break;
            }
            AppendAttribute(doc, "Type", par.Name, paramDefNode);

            // Wrapped as "$" + index + " " because the reader strips the first and last character:
            // index 7 gives "$7 ", and Substring(1, 3 - 2) yields "7".
            string gplTargetValue = "$" + par.TargetGPLColumnIndex.ToString() + " ";
            AppendAttribute(doc, "GPLTarget", gplTargetValue, paramDefNode);

            System.Xml.XmlNode dNode = AppendElement(doc, "PARDefVal", categoryName, paramDefNode);
            AppendAttribute(doc, "MsgID", par.MsgID.ToString(), dNode);

            AppendElement(doc, "ParamVal", defVal, paramDefNode);
        }

        /// <summary>
        /// Only an explicit "0" disables; a missing attribute or any other value, such as "false",
        /// counts as enabled.
        /// </summary>
        bool NodeIsEnabled(System.Xml.XmlNode groupXmlNode)
        {
            System.Xml.XmlAttribute enabledAttr = groupXmlNode.Attributes["enabled"];

            if (enabledAttr != null)
            {
                if (enabledAttr.Value == "0")
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A missing id throws NullReferenceException and a non-integer throws FormatException;
        /// both end the Read method in its catch block.
        /// </summary>
        int TakeNumber(System.Xml.XmlNode groupXmlNode)
        {
            return int.Parse(groupXmlNode.Attributes["id"].Value);
        }

        Group CreateGroup(System.Xml.XmlNode groupXmlNode)
        {
            // The id passes through int, so "007" in the file becomes group id "7".
            int num = TakeNumber(groupXmlNode);
            bool enabled = NodeIsEnabled(groupXmlNode);

            string imagePath = null;
            // Only the first ImagePath is used, and only if its first child is text; otherwise the
            // image path stays null.
            System.Xml.XmlNodeList imagePNL = groupXmlNode.SelectNodes("ImagePath");
            if (imagePNL.Count > 0)
            {
                System.Xml.XmlNode im0 = imagePNL[0];
                if (im0.HasChildNodes)
                {
                    im0 = im0.FirstChild;

                    if (im0.NodeType == System.Xml.XmlNodeType.Text)
                    {
                        imagePath = im0.Value;
                        TakeActualImagePath(ref imagePath);
                    }
                }
            }

            System.Xml.XmlNodeList detDescPNL = groupXmlNode.SelectNodes("DetDescr");
            DetailedDescription detDescr = null;
            // Only the first DetDescr counts, and uint.Parse rejects a negative MsgID.
            if (detDescPNL.Count > 0)
                detDescr = new DetailedDescription(uint.Parse(detDescPNL[0].Attributes["MsgID"].Value), "");

            Group grp = new Group(num.ToString(), enabled, detDescr, imagePath);

            // Only direct SubGroups/SubGroup children are read, in document order.
            string subGroupSelectionString = "SubGroups/SubGroup";

            foreach (System.Xml.XmlNode subGroupXMNode in groupXmlNode.SelectNodes(subGroupSelectionString))
            {
                SubGroup subGroup = CreateSubGroup(subGroupXMNode);
                grp.AddSubGroup(subGroup);
            }

            return grp;
        }

        /// <summary>
        /// Reads a SubGroup the same way as a group, then decides its kind: an InstanceType child
        /// makes it an instance subgroup, otherwise its dialogs are read.
        /// </summary>
        SubGroup CreateSubGroup(System.Xml.XmlNode groupXmlNode)
        {
            int num = TakeNumber(groupXmlNode);
            bool enabled = NodeIsEnabled(groupXmlNode);

            string imagePath = null;
            System.Xml.XmlNodeList imagePNL = groupXmlNode.SelectNodes("ImagePath");
            if (imagePNL.Count > 0)
            {
                System.Xml.XmlNode im0 = imagePNL[0];
                if (im0.HasChildNodes)
                {
                    im0 = im0.FirstChild;

                    if (im0.NodeType == System.Xml.XmlNodeType.Text)
                    {
                        imagePath = im0.Value;
                        TakeActualImagePath(ref imagePath);
                    }
                }
            }

            System.Xml.XmlNodeList detDescPNL = groupXmlNode.SelectNodes("DetDescr");
            DetailedDescription detDescr = null;
            if (detDescPNL.Count > 0)
                detDescr = new DetailedDescription(uint.Parse(detDescPNL[0].Attributes["MsgID"].Value), "");

            SubGroup subGrp = new SubGroup(num.ToString(), enabled, detDescr, imagePath);

            System.Xml.XmlNodeList instanceTypes = groupXmlNode.SelectNodes("InstanceType");

            if (instanceTypes.Count > 0)
            {
                System.Xml.XmlNode instTypeNode = instanceTypes[0];
                // Only the first InstanceType supplies the parameter definitions. The list is
                // added to the subgroup before the instances, which are built against it.
                ParametersList parList = CreateParametersList(instTypeNode);
                subGrp.AddParamList(parList);

                // The leading .// searches all descendants of the SubGroup node, not only those
                // under the first InstanceType.
                string instanceSelectionString = ".//Instances/Instance";

                foreach (System.Xml.XmlNode instanceXMLNode in groupXmlNode.SelectNodes(instanceSelectionString))
                {
                    ISOCNC.Param.Instance instance = CreateInstance(instanceXMLNode, parList);

                    subGrp.AddInstance(instance);
                }
            }
            else
            {
                // Each Dialogs element is passed to CreateDialog and the result is added to the
                // subgroup.
                string dlgSelectionString = ".//DialogType/Dialogs";

                foreach (System.Xml.XmlNode dlgXMLNode in groupXmlNode.SelectNodes(dlgSelectionString))
                {
                    ISOCNC.Param.Dialog dlg = CreateDialog(dlgXMLNode);
                    subGrp.AddDialog(dlg);
                }
            }

            return subGrp;
        }

        /// <summary>
        /// Only the first "Params/DLG" child and its first "Columns" element are read, because the loops
        /// end with break. If there is no DLG child, null is returned.
        /// </summary>
        ISOCNC.Param.Dialog CreateDialog(System.Xml.XmlNode xmlNode)
        {
            bool enabled = NodeIsEnabled(xmlNode);
            int num = TakeNumber(xmlNode);

            string columnSelectionString = "Params/DLG";
            ISOCNC.Param.Dialog dlg = null;

            foreach (System.Xml.XmlNode dlgxmlNode in xmlNode.SelectNodes(columnSelectionString))
            {
                string gplTarget = dlgxmlNode.Attributes["GPLTarget"].Value;
                int rowCount = int.Parse(dlgxmlNode.Attributes["RowNumber"].Value);
                int offset = int.Parse(dlgxmlNode.Attributes["RecordBasAdr"].Value);

                // rowCount comes from RowNumber and StartRowIndex from RecordBasAdr, the names
                // CreateDlgXmlElement writes.
                dlg = new Dialog(rowCount, num, enabled);
                dlg.GPLTarget = gplTarget;
                dlg.StartRowIndex = offset;

                // The selection string variable is reused for each relative path below; every
                // SelectNodes call is relative to the node it is called on.
                columnSelectionString = "Columns";

                foreach (object oo in dlgxmlNode.SelectNodes(columnSelectionString))
                {
                    foreach (System.Xml.XmlNode cmn in ((System.Xml.XmlNode)oo).ChildNodes)
                    {
                        Dialog.Column column = new Dialog.Column();

                        // Only IntCol and DblCol count as columns. Any other child, such as an XML
                        // comment, is skipped by continue, which moves on to the next child.
                        switch (cmn.Name)
                        {
                            case "IntCol":
                                column.Type = TypeCode.Int32;
                                break;
                            case "DblCol":
                                column.Type = TypeCode.Double;
                                break;
                            default:
                                continue;
                        }

                        column.Width = int.Parse(cmn.Attributes["Witdh"].Value);
                        column.Hidden = int.Parse(cmn.Attributes["Hidden"].Value);

                        // Only the first DetDescr and the first Range are read, because each of
                        // these loops ends with break.
                        columnSelectionString = "DetDescr";
                        foreach (System.Xml.XmlNode cmmnDscr in cmn.SelectNodes(columnSelectionString))
                        {
                            column.MsgID = int.Parse(cmmnDscr.Attributes["MsgID"].Value);
                            break;
                        }

                        columnSelectionString = "Range";
                        foreach (System.Xml.XmlNode cmnRnge in cmn.SelectNodes(columnSelectionString))
                        {
                            // Range limits are parsed with the column's type, so an int column
                            // gets integer limits.
                            switch (column.Type)
                            {
                                case TypeCode.Double:
                                    column.MinValue = double.Parse(cmnRnge.Attributes["MinValue"].Value);
                                    column.MaxValue = double.Parse(cmnRnge.Attributes["MaxValue"].Value);
                                    break;
                                case TypeCode.Int32:
                                    column.MinValue = int.Parse(cmnRnge.Attributes["MinValue"].Value);
                                    column.MaxValue = int.Parse(cmnRnge.Attributes["MaxValue"].Value);
                                    break;
                            }
                            break;
                        }

                        // The union returns both element kinds in document order, so values keep
                        // their row order. Each value is parsed by the column type, not by its
                        // element name.
                        columnSelectionString = "Values/IntVal | Values/DblVal";

                        foreach (System.Xml.XmlNode cmvl in cmn.SelectNodes(columnSelectionString))
                        {
                            switch (column.Type)
                            {
                                case TypeCode.Int32:
                                    column.AddValue(int.Parse(cmvl.InnerText));
                                    break;
                                case TypeCode.Double:
                                    column.AddValue(double.Parse(cmvl.InnerText));
                                    break;
                            }
                        }

                        dlg.AddColumn(column);
                    }
                    break;
                }
                break;
            }
            return dlg;
        }
        /// <summary>
        /// Walks every Params child of the InstanceType node and, inside it, each child in document
        /// order, so a Category is added before the definitions the writer placed after it.
        /// Definitions with no Type attribute, or an empty one, are skipped.
        /// </summary>
        ISOCNC.Param.ParametersList CreateParametersList(System.Xml.XmlNode instanceTypeNode)
        {
            ParametersList parList = new ParametersList();

            string paramsSelectionString = "Params";

            foreach (System.Xml.XmlNode paramsNode in instanceTypeNode.SelectNodes(paramsSelectionString))
            {
                // With several Params elements, the Icon of the last one is kept.
                parList.DefaultIconPath = paramsNode.Attributes["Icon"].Value;

                for (System.Xml.XmlNode item = paramsNode.FirstChild; item != null; item = item.NextSibling)
                {
                    switch (item.Name)
                    {
                        case "Help":
                            {
                                // continue leaves the switch and moves to the next sibling,
                                // because the for loop's step still runs.
                                if (item.Attributes["Type"] == null)
                                    continue;

                                // SelectNodeValue gives null unless there is exactly one non-empty
                                // Icon, and TakeActualImagePath needs a non-null path.
                                string helpImagePath = SelectNodeValue(item, "Icon");
                                TakeActualImagePath(ref helpImagePath);

                                parList.HelpImagePath = helpImagePath;
                                break;
                            }
                        case "Category":
                            {
                                if (item.Attributes["Type"] == null)
                                    continue;

                                string categoryName = item.Attributes["Type"].Value;

                                // The MsgID comes from the single desc child; int.Parse fails if
                                // it is missing.
                                int categoryDetDescrMsgId = int.Parse(SelectNodeAttribute(item, "desc", "MsgID"));

                                if ((categoryName != null) && (categoryName != ""))
                                    parList.AddCategory(categoryName, categoryDetDescrMsgId);

                                break;
                            }
                        case "PARDefString":
                            {
                                if (item.Attributes["Type"] == null)
                                    continue;

                                string desrTyp = item.Attributes["Type"].Value;
                                string gplTarget = item.Attributes["GPLTarget"].Value;
                                // Strips the "$" prefix and the trailing space written by
                                // CreateParameterXmlElement: "$12 " gives "12".
                                int gplIndex = int.Parse(gplTarget.Substring(1, gplTarget.Length - 2));
                                int msgId = int.Parse(SelectNodeAttribute(item, "PARDefVal", "MsgID"));

                                // The PARDefVal text is the category name, or null for a free
                                // parameter, and becomes the first AddParameter argument.
                                string desc = SelectNodeValue(item, "PARDefVal");
                                string val = SelectNodeValue(item, "ParamVal");

                                if (!string.IsNullOrEmpty(desrTyp))
                                    parList.AddParameter(desc, desrTyp, msgId, TypeCode.String, val, gplIndex);

                                break;
                            }
                        case "PARDefInt":
                            {
                                if (item.Attributes["Type"] == null)
                                    continue;

                                string desrTyp = item.Attributes["Type"].Value;
                                string gplTarget = item.Attributes["GPLTarget"].Value;
                                int gplIndex = int.Parse(gplTarget.Substring(1, gplTarget.Length - 2));
                                int msgId = int.Parse(SelectNodeAttribute(item, "PARDefVal", "MsgID"));

                                string desc = SelectNodeValue(item, "PARDefVal");
                                string val = SelectNodeValue(item, "ParamVal");

                                // Int and double defaults are parsed into typed values here, while
                                // string defaults stay as text.
                                int val_int = int.Parse(val);

                                if (!string.IsNullOrEmpty(desrTyp))
                                    parList.AddParameter(desc, desrTyp, msgId, TypeCode.Int32, val_int, gplIndex);

                                break;
                            }
                        case "PARDefDouble":
                            {
                                if (item.Attributes["Type"] != null)
                                {
                                    string desrTyp = item.Attributes["Type"].Value;
                                    string gplTarget = item.Attributes["GPLTarget"].Value;
                                    int gplIndex = int.Parse(gplTarget.Substring(1, gplTarget.Length - 2));
                                    int msgId = int.Parse(SelectNodeAttribute(item, "PARDefVal", "MsgID"));

                                    string desc = SelectNodeValue(item, "PARDefVal");
                                    string val = SelectNodeValue(item, "ParamVal");

                                    // Parsed with the current culture, so a value written with
                                    // "N3", e.g. "1,234.500", reads back as 1234.5 under the same
                                    // culture.
                                    double val_dbl = double.Parse(val);

                                    if (!string.IsNullOrEmpty(desrTyp))
                                        parList.AddParameter(desc, desrTyp, msgId, TypeCode.Double, val_dbl, gplIndex);
                                }

                                break;
                            }
                    }
                }
            }
            return parList;
        }

        /// <summary>
        /// Builds an Instance bound to the subgroup's parameter list, then fills in its id, name,
        /// image path and parameter values.
        /// </summary>
        ISOCNC.Param.Instance CreateInstance(System.Xml.XmlNode instanceXNode, ParametersList parList)
        {
            Instance instance = new Instance(parList);

            instance.ID = int.Parse(instanceXNode.Attributes["id"].Value);

            // Null when InstName is empty or missing.
            instance.Name = SelectNodeValue(instanceXNode, "InstName");

            foreach (System.Xml.XmlNode instanceChild in instanceXNode.ChildNodes)
            {
                switch (instanceChild.Name)
                {
                    case "ImagePath":
                        {
                            // An empty ImagePath element sets an empty path; with no ImagePath
                            // element, the instance keeps its default.
                            if (instanceChild.FirstChild != null)
                            {
                                string imagePath = instanceChild.FirstChild.Value;
                                TakeActualImagePath(ref imagePath);
                                instance.ImagePathFile = imagePath;
                            }
                            else
                            {
                                instance.ImagePathFile = "";
                            }

                            break;
                        }
                    // Each value is passed as raw text under its parameter name; children other
                    // than ParamVal are ignored.
                    case "ParamVals":
                        {
                            foreach (System.Xml.XmlNode paramValsNode in instanceChild.ChildNodes)
                            {
                                if (paramValsNode.Name == "ParamVal")
                                {
                                    string name = paramValsNode.Attributes["PAR"].Value;
                                    string val = paramValsNode.InnerText;

                                    instance.AddParameterContentValue(name, val);
                                }
                            }

                            break;
                        }
                }
            }

            return instance;
        }

        /// <summary>
        /// Expands the &lt;&lt;System&gt;&gt;, &lt;&lt;Bin&gt;&gt; and &lt;&lt;Graphic&gt;&gt;
        /// tokens into the directories from TpaIni. Matching is case-sensitive, and imagePath must
        /// not be null. E.g. "&lt;&lt;Graphic&gt;&gt;\a.bmp" becomes the graphic directory followed
        /// by "\a.bmp".
        /// </summary>
        void TakeActualImagePath(ref string imagePath)
        {
            imagePath = imagePath.Contains("<<System>>") ? imagePath.Replace("<<System>>", TpaIni.GetDirSystem()) : imagePath;
            imagePath = imagePath.Contains("<<Bin>>") ? imagePath.Replace("<<Bin>>", TpaIni.GetDirBin()) : imagePath;
            imagePath = imagePath.Contains("<<Graphic>>") ? imagePath.Replace("<<Graphic>>", TpaIni.GetDirGraphic()) : imagePath;
        }

        /// <summary>
        /// Replaces the Graphic, then System, then Bin directory prefix with its token, comparing
        /// case-insensitively by upper-casing. After a match, the result is upper-case except for
        /// the inserted token, e.g. "c:\app\graphic\a.bmp" with graphic directory "C:\App\Graphic"
        /// becomes "&lt;&lt;Graphic&gt;&gt;\A.BMP". Checking Graphic first gives it priority when
        /// it lies inside the System or Bin directory.
        /// </summary>
        void ModifyPathForTokens(ref string imagePath)
        {
            string tmpImgPath = TpaIni.GetDirGraphic().ToUpper();
            imagePath = imagePath.ToUpper().Contains(tmpImgPath) ? imagePath.ToUpper().Replace(tmpImgPath, "<<Graphic>>") : imagePath;

            tmpImgPath = TpaIni.GetDirSystem().ToUpper();
            imagePath = imagePath.ToUpper().Contains(tmpImgPath) ? imagePath.ToUpper().Replace(tmpImgPath, "<<System>>") : imagePath;

            tmpImgPath = TpaIni.GetDirBin().ToUpper();
            imagePath = imagePath.ToUpper().Contains(tmpImgPath) ? imagePath.ToUpper().Replace(tmpImgPath, "<<Bin>>") : imagePath;
        }

        /// <summary>
        /// Creates the attribute in doc and appends it to node, replacing the repeated three-step
        /// pattern in the writers.
        /// </summary>
        internal static void AppendAttribute(System.Xml.XmlDocument doc, string attrName, string attrValue, System.Xml.XmlNode node)
        {
            System.Xml.XmlAttribute attr = doc.CreateAttribute(attrName);
            attr.Value = attrValue;
            node.Attributes.Append(attr);
        }

        /// <summary>
        /// A null or empty value leaves the element without text, e.g. &lt;InstName /&gt;. The new
        /// node is returned so callers can add attributes or children.
        /// </summary>
        internal static System.Xml.XmlNode AppendElement(System.Xml.XmlDocument doc, string elementName, string value, System.Xml.XmlNode parentNode)
        {
            System.Xml.XmlNode elementNode = doc.CreateElement(elementName);
            if (!string.IsNullOrEmpty(value))
                elementNode.InnerText = value;
            parentNode.AppendChild(elementNode);
            return elementNode;
        }

        /// <summary>
        /// Shorthand for a container element with no text.
        /// </summary>
        internal static System.Xml.XmlNode AppendChildElement(System.Xml.XmlDocument doc, string elementName, System.Xml.XmlNode parentNode)
        {
            return AppendElement(doc, elementName, null, parentNode);
        }

        /// <summary>
        /// Returns the attribute only when the path matches exactly one node that has it; zero or
        /// several matches, or a missing attribute, give null.
        /// </summary>
        string SelectNodeAttribute(System.Xml.XmlNode xmlNode, string path, string attrName)
        {
            System.Xml.XmlNodeList selList = xmlNode.SelectNodes(path);
            if (selList.Count == 1 && selList[0].Attributes[attrName] != null)
            {
                return selList[0].Attributes[attrName].Value;
            }
            return null;
        }

        /// <summary>
        /// Returns the Value of the first child of the single matching node, which is its text when
        /// that child is a text node; no match, several matches or an empty element give null.
        /// </summary>
        string SelectNodeValue(System.Xml.XmlNode xmlNode, string path)
        {
            System.Xml.XmlNodeList selList = xmlNode.SelectNodes(path);
            if (selList.Count == 1 && selList[0].FirstChild != null)
                return selList[0].FirstChild.Value;
            return null;
        }

        /// <summary>
        /// Runs before the class is first used, so the static selection and format strings are set
        /// before any read or write.
        /// </summary>
        static ParamFileStore()
        {
            decSepStr = "N3";
            groupElementSelectionString = "Groups/Group";
        }
    }
}
