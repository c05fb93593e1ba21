/*
 * Lets the user edit the private and group contact lists held in MainWindow's static collections
 * through a data grid. On opening, those contacts are copied into the grid's collection, private
 * before group, and a field-by-field copy is kept as a snapshot together with the count at that
 * moment. Adding picks the smallest free ID from 1 to 50, and validation rejects empty aliases and
 * repeated IDs or aliases within one type. Saving clears the contact elements of
 * RadioGroupIDConfig.xml and MainWindow's lists, then rebuilds them from the grid. Closing runs
 * the same save path and prompts only when the count or the snapshot comparison shows a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace TMS
{
    /// <summary>
    /// ConfigureContactWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ConfigureContactWindow : Window
    {
        //存储private name 与ID的列表
        Dictionary<string, int> _dicPrivateAlias = new Dictionary<string, int>();
        /// <summary>
        /// Filled by Fill_contactList with one entry per loaded contact, next to the grid list; a
        /// repeated alias makes Add throw there.
        /// </summary>
        Dictionary<string, int> _dicGroupAlias = new Dictionary<string, int>();

        Dictionary<int, string> _dicPrivateID = new Dictionary<int, string>();
        Dictionary<int, string> _dicGroupID = new Dictionary<int, string>();
        /// <summary>
        /// The grid's live collection. Grid edits change these ContactInfo objects in place, so the
        /// snapshot must hold separate copies.
        /// </summary>
        ObservableCollection<ContactInfo> _contactList = new ObservableCollection<ContactInfo>();

        /// <summary>
        /// Contents at opening or at the last save, compared position by position by IsModify.
        /// </summary>
        ObservableCollection<ContactInfo> _contactListSnapshot = new ObservableCollection<ContactInfo>();
        
        /// <summary>
        /// Choices offered by the type combo box column.
        /// </summary>
        ObservableCollection<string> _msgTypes = new ObservableCollection<string>();
        const string CONTACT_PRIVATE = "Private";
        const string CONTACT_GROUP = "Group";
        string _contactId = "1";
        /// <summary>
        /// Checked before add and save; while it is true, those actions stop with an error box.
        /// </summary>
        private bool _contactIdError = false;
        /// <summary>
        /// Count at opening or at the last save; Save compares it with the live count as its first
        /// test for changes.
        /// </summary>
        private int _listCount;

        private ContactInfo cantactinfo;
        public ConfigureContactWindow()
        {
            InitializeComponent();

            // InitContactList must run before the copy loop, because it is what fills
            // _contactList.
            InitContactList();
            // Each field is copied into a new object, so later grid edits to the live objects
            // leave the snapshot unchanged.
            foreach (ContactInfo item in _contactList)
            {
                ContactInfo contactCopy = new ContactInfo();
                contactCopy.ContactType = item.ContactType;
                contactCopy.ContactID = item.ContactID;
                contactCopy.ContactAlias = item.ContactAlias;
                _contactListSnapshot.Add(contactCopy);
            }
            _listCount = _contactList.Count;
        }
        private void InitContactList()
        {
            _msgTypes.Add(CONTACT_PRIVATE);
            _msgTypes.Add(CONTACT_GROUP);

            //从主窗口的联系人列表中读取数据存储在ContactList中
            Fill_contactList();
            // Bound after filling, so the grid shows the loaded contacts from the start.
            ContactDataGrid.ItemsSource = _contactList;

            //将Messgetypes数据放入列表中，和windows forms中的combobox类似。
            ComboBoxColumnMsgType.ItemsSource = _msgTypes;
        }

        private void Fill_contactList()
        {
            // One try covers both loops, so an exception from any Add ends the fill and skips the
            // remaining contacts.
            try
            {
                //将私人contact添加到contactList中
                foreach (KeyValuePair<int, string> entry in MainWindow.PrivateContactIDList)
                {
                    ContactInfo contact = new ContactInfo();
                    contact.ContactID = entry.Key;
                    contact.ContactAlias = entry.Value;
                    contact.ContactType = CONTACT_PRIVATE;

                    _contactList.Add(contact);
                    _dicPrivateID.Add(entry.Key, entry.Value);
                    _dicPrivateAlias.Add(entry.Value, entry.Key);
                }
                //将组contact添加到contactList中
                foreach (KeyValuePair<int, string> entry in MainWindow.GroupContactIDList)
                {
                    ContactInfo contact = new ContactInfo();
                    contact.ContactID = entry.Key;
                    contact.ContactAlias = entry.Value;
                    contact.ContactType = CONTACT_GROUP;

                    _contactList.Add(contact);
                    _dicGroupID.Add(entry.Key, entry.Value);
                    _dicGroupAlias.Add(entry.Value, entry.Key);
                }
            }
            catch (Exception ex)
            {
            }
        }

        private void BtnAddContact_Click(object sender, RoutedEventArgs e)
        {
            // Sized 51 so that IDs 1 to 50 can be used directly as indexes; slot 0 is never
            // chosen.
            int[] contactIDArray = new int[51];
            try
            {
                if (true == _contactIdError)
                {
                    System.Windows.MessageBox.Show("Please enter a valid contact id !", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // The existing rows are validated before a new row is added, so the list only
                // grows while it is consistent.
                if (false == CheckContactInfo())
                {
                    return;
                }
                // With at most 49 contacts, at most 49 of the IDs 1 to 50 are taken, so the search
                // below always finds a free one.
                if (_contactList.Count >= 50)
                {
                    System.Windows.MessageBox.Show("Contact quantity exceeds 50", "TMS", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                    ContactInfo contact = new ContactInfo();
                    contact.ContactType = CONTACT_PRIVATE;

                    // Marks the IDs already in use; IDs above 50 fall outside the table and are
                    // ignored. Example: IDs 1, 2, 4 and 70 mark slots 1, 2 and 4, so the new
                    // contact gets ID 3.
                    foreach (ContactInfo tempcontact in _contactList)
                    {
                        if (tempcontact.ContactID <= 50)
                        {
                            contactIDArray[tempcontact.ContactID] = 1;
                        }
                    }
                    for (int i = 1; i <= 50; i++)
                    {
                        if (0 == contactIDArray[i])
                        {
                            contact.ContactID = i;
                            contactIDArray[i] = 1;
                            break;
                        }
                    }

                    // The default alias is the new row's 1-based number, e.g. "4" when three
                    // contacts already exist.
                    contact.ContactAlias = (_contactList.Count + 1).ToString();

                    _contactList.Add(contact);
                    DataGridScollToNewRow(ContactDataGrid.Items.Count - 1, "Add");//添加的时候滚动到最后一行	

            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        //通过参数控制滚动条的位置，新添加一行是滚动，删除一行也滚动（不要全滚动到第一个table）
        void DataGridScollToNewRow(int index, string control)
        {
            // For "Add", index is one past the new last row and this selects that row. For
            // "Delete", it runs before the removal and selects a neighbouring row that will
            // remain.
            if (_contactList.Count <= 0)
            {
                return;
            }

            if (control == "Add")
            {
                // Example: with four rows after an add, index 3 becomes 2, so SelectedIndex is 3
                // and _contactList[3], the new row, is scrolled to.
                index--;
            }
            else if (index == ContactDataGrid.Items.Count - 1)//是否是最后一行
            {
                // Deleting the last of 4 rows turns index 3 into 1, so row 2, the one before it,
                // is selected. With a single row, index 0 becomes -2, so SelectedIndex is -1 and
                // the first item is scrolled to.
                index = index - 2;
            }
            ContactDataGrid.SelectedIndex = index + 1;
            if (index == -2)
            {
                ContactDataGrid.ScrollIntoView(_contactList[0], null);
            }
            else
            {
                // For any other deleted row, the row after it is selected, and it moves into the
                // deleted row's place once Remove runs.
                ContactDataGrid.ScrollIntoView(_contactList[index + 1], null);
            }
        }

        private void BtnDeleteContact_Click(object sender, RoutedEventArgs e)
        {
            if (null == ContactDataGrid.SelectedItem) return;

            try
            {
                ContactInfo contact = ContactDataGrid.SelectedItem as ContactInfo;

                // Called before Remove so that the indexes still refer to the list as it was.
                DataGridScollToNewRow(ContactDataGrid.SelectedIndex, "Delete");


                _contactList.Remove(contact);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void BtnSaveContact_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (true == _contactIdError)
                {
                    System.Windows.MessageBox.Show("Please enter a valid contact id !", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                //在保存之前检查contact info ,当有重复的值的时候，不保存contact info
                if (false == CheckContactInfo())
                {
                    return;
                }
                if (MessageBoxResult.Yes == System.Windows.MessageBox.Show("Do you want save the changes?", "TMS", MessageBoxButton.YesNo, MessageBoxImage.Information))
                {
                    // Rebuilt from fresh copies, so later edits are compared against what was just
                    // saved.
                    _contactListSnapshot.Clear();
                    foreach (ContactInfo contact in _contactList)
                    {
                        ContactInfo contactCopy = new ContactInfo();
                        contactCopy.ContactType = contact.ContactType;
                        contactCopy.ContactID = contact.ContactID;
                        contactCopy.ContactAlias = contact.ContactAlias;
                        _contactListSnapshot.Add(contactCopy);
                    }
                    _listCount = _contactList.Count;
                    // ClearContact must come first. UpdateContactInfo stops at any ID or alias
                    // already in MainWindow's lists, so without clearing, the first existing
                    // contact would end the rebuild.
                    ClearContact();
                    UpdateContactInfo();
                    // Recomputes IsChange against the new snapshot, which now matches, so a later
                    // close does not prompt.
                    ContactDataGrid_CurrentCellChanged(null, null);

                }
            }
            catch (Exception ex)
            {

            }
        }

        //检测contact info是否有重复的值
        private bool CheckContactInfo()
        {
            // Separate dictionaries per type, so the same ID or alias may appear once as Private
            // and once as Group.
            Dictionary<int, string> privatelist = new Dictionary<int, string>();
            Dictionary<int, string> grouplist = new Dictionary<int, string>();
            try
            {
                // On an empty list this indexing throws; the catch swallows it and the method
                // returns true.
                Console.WriteLine("ContactID  " + _contactList[_contactList.Count - 1].ContactID + "    ContactAlias  " + _contactList[_contactList.Count - 1].ContactAlias);
                foreach (ContactInfo contact in _contactList)
                {
                    // Only the first failing contact is reported, with one message box, and the
                    // check stops there.
                    if ((null == contact.ContactAlias) || ("" == contact.ContactAlias))
                    {
                        System.Windows.MessageBox.Show("Contact can't be empty", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                    if (CONTACT_PRIVATE == contact.ContactType)
                    {
                        if (false == AddContactFrom_contactList(privatelist, contact))
                        {
                            return false;
                        }
                    }
                    //先保存将Private里面的数据添加到private_dictionary中
                    //再将Group类型的数据添加到group_dictionary中
                    else if (false == AddContactFrom_contactList(grouplist, contact))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return true;
        }

        //将contactlist中的数据添加到相链表中，如果添加了重复的元素将弹出错误消息框
        private bool AddContactFrom_contactList(Dictionary<int, string> dic, ContactInfo contact)
        {

            // The ID is tested before the alias, so a contact that repeats both reports only the
            // ID. ContainsValue scans every entry.
            if (true == dic.ContainsKey(contact.ContactID))
            {
                System.Windows.MessageBox.Show("Contact ID :" + contact.ContactID + "  is exist!", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            else if (true == dic.ContainsValue(contact.ContactAlias))
            {
                System.Windows.MessageBox.Show("Contact Alias :" + contact.ContactAlias + "  is exist!", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            else
            {
                dic.Add(contact.ContactID, contact.ContactAlias);
            }
            return true;

        }

        //清除RadioGroupIDConfig.xml文件中的contact列表，为后来重新写该文件做准备
        void ClearContact()
        {
            try
            {
                // The file sits in the application's base directory.
                string xmldir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\\RadioGroupIDConfig.xml";
                XDocument xdoc = XDocument.Load(xmldir);

                //清除所有的contact，在重新写之前
                //删除节点中的所有子节点
                XElement elements = xdoc.Element("Config").Element("RadioID");
                XElement elementg = xdoc.Element("Config").Element("GroupID");

                // RemoveAll drops both the child elements and the attributes of RadioID and
                // GroupID.
                elements.RemoveAll();
                elementg.RemoveAll();

                xdoc.Save(xmldir);

                // These lists are cleared only after the file saves. If the load or the save
                // throws, the catch returns first and the lists keep their contents.
                MainWindow.PrivateNameList.Clear();
                MainWindow.GroupNameList.Clear();
                MainWindow.PrivateContactIDList.Clear();
                MainWindow.PrivateContactNameList.Clear();
                MainWindow.GroupContactIDList.Clear();
                MainWindow.GroupContactNameList.Clear();

            }
            catch (Exception ex)
            {
                return;
            }
        }

        //重新向xml文件中填写数据，此时该文件是已经被清空了的。
        void UpdateContactInfo()
        {
            // For each contact, the name list, the ID-to-alias map, the alias-to-ID map and
            // AddContact (with the element name that ClearContact emptied) all receive the same
            // entry.
            foreach (ContactInfo contact in _contactList)
            {
                if (contact.ContactType == CONTACT_PRIVATE)
                {
                    //不允许重复的contactalias名存储,不允许重复的contactID存储
                    if ((true == MainWindow.PrivateContactIDList.ContainsKey(contact.ContactID)) ||
                       (true == MainWindow.PrivateContactIDList.ContainsValue(contact.ContactAlias)))
                    {
                        // A repeated ID or alias ends the whole rebuild here, so later contacts
                        // are not re-added. CheckContactInfo, which runs before every call,
                        // rejects such repeats within a type.
                        return;
                    }
                    MainWindow.PrivateNameList.Add(contact.ContactAlias);

                    MainWindow.PrivateContactIDList.Add(contact.ContactID, contact.ContactAlias);
                    MainWindow.PrivateContactNameList.Add(contact.ContactAlias, contact.ContactID);
                    MainWindow.AddContact("RadioID", contact.ContactID.ToString(), contact.ContactAlias);
                }
                else
                {
                    //不允许重复的contactalias名存储,不允许重复的contactID存储
                    if ((true == MainWindow.GroupContactIDList.ContainsKey(contact.ContactID))
                        || (true == MainWindow.GroupContactIDList.ContainsValue(contact.ContactAlias)))
                    {
                        return;
                    }

                    MainWindow.GroupNameList.Add(contact.ContactAlias);

                    MainWindow.GroupContactIDList.Add(contact.ContactID, contact.ContactAlias);
                    MainWindow.GroupContactNameList.Add(contact.ContactAlias, contact.ContactID);
                    MainWindow.AddContact("GroupID", contact.ContactID.ToString(), contact.ContactAlias);
                }
            }
        }

        private void ContactDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers are 1-based and are computed as each row loads.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        #region "Title window"

        /// <summary>
        /// 鼠标点击标题栏拖拽窗口的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// 鼠标点击标题文字拖拽窗口的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TBlockTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TBlockClose_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The close button goes through Save, so a failed validation keeps the window open.
            Save(null,null);
        }

        /// <summary>
        /// 最小化窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TBlockMinSize_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        #endregion

        //ID编辑框的textchanged事件
        private void ContactID_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Restricts the ID editor to integers from 1 to 16776415 and removes added characters
            // that break this.
            UtilTools.LimitTextBoxInput(sender as TextBox, e, 1, 16776415);
        }

        string tempInput;
        /// <summary>
        /// Counts characters that the system default encoding stores in more than one byte as 2 and
        /// all others as 1. Text of up to 4 units is remembered in tempInput, and longer text is
        /// replaced by the last remembered value. Example: "ab" counts 2 and is kept, while a fifth
        /// single-byte character reverts the box to the four-character text.
        /// </summary>
        private void LimitTextInput(TextBox textbox)
        {
            try
            {
                int length = 0;
                for (int i = 0; i < textbox.Text.Length; i++)
                {
                    byte[] buffer = Encoding.Default.GetBytes(textbox.Text.Substring(i, 1));
                    if (buffer.Length > 1)
                    {
                        length += 2;
                    }
                    else
                    {
                        length += 1;
                    }
                }
                if (length <= 4)
                {
                    tempInput = textbox.Text;
                }
                if (length > 4)
                {
                    textbox.Text = tempInput;
                }
            }
            catch (Exception ex)
            {
 
            }
        }

        private void ContactDataGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            BtnAddContact.Focus();      //获取焦点是为了编辑框失去焦点，并调用Textchanged方法来验证
        }

        private void ContactDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The result is ignored; this only shows a message for the first problem whenever a
            // cell edit ends.
            CheckContactInfo();
        }

        private void Save(object sender, RoutedEventArgs e)
        {
            // A count change means rows were added or removed, so the prompt appears without
            // consulting IsChange.
            if (_listCount != _contactList.Count)
            {
                if (true == _contactIdError)
                {
                    System.Windows.MessageBox.Show("Please enter a valid contact id !", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (false == CheckContactInfo())
                {
                    return;
                }
                if (MessageBoxResult.Yes == System.Windows.MessageBox.Show("Do you want save the changes?", "TMS", MessageBoxButton.YesNo, MessageBoxImage.Information))
                {
                    // The snapshot is not refreshed here because the window closes right after.
                    ClearContact();
                    UpdateContactInfo();
                    Close();
                    return;
                }
                else
                {
                    Close();
                    return;
                }
            }
            else
            {
                try
                {
                    if (true == _contactIdError)
                    {
                        System.Windows.MessageBox.Show("Please enter a valid contact id !", "TMS", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    //在保存之前检查contact info ,当有重复的值的时候，不保存contact info
                    if (false == CheckContactInfo())
                    {
                        return;
                    }
                    // IsChange holds the result of the latest IsModify run in
                    // ContactDataGrid_CurrentCellChanged.
                    if (IsChange)
                    {
                        if (MessageBoxResult.Yes == System.Windows.MessageBox.Show("Do you want save the changes?", "TMS", MessageBoxButton.YesNo, MessageBoxImage.Information))
                        {
                            ClearContact();
                            UpdateContactInfo();
                            Close();
                        }
                        else
                        {
                            Close();
                        }
                    }
                    else
                    {
                        Close();
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }
        bool IsChange;
        /// <summary>
        /// Compares by position, so reordering rows with the same contents counts as a change. Any
        /// row whose type, ID or alias differs returns true.
        /// </summary>
        private bool IsModify()
        {
            //true：已修改
            //false：未修改
            if (_contactList.Count != _contactListSnapshot.Count)
            {
                return true;
            }
            for (int i = 0; i < _contactList.Count; i++)
            {
                if ((_contactList[i].ContactType != _contactListSnapshot[i].ContactType) || (_contactList[i].ContactID != _contactListSnapshot[i].ContactID) || (_contactList[i].ContactAlias != _contactListSnapshot[i].ContactAlias))
                {
                    return true;
                }
            }
            return false;
        }

        private void ContactDataGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (IsModify())
            {
                IsChange = true;
            }
            else
            {
                IsChange = false;
            }
        }

    }
}
