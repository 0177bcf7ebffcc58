/*
 * Records, in process-wide static dictionaries, changed property values on controls and pages,
 * keyed by page, control and property name, so they can be read back later. Add for a control
 * resolves its page or enclosing element and any external group. It then files the value in the
 * external-group table when the control is the group itself, and otherwise in the form table,
 * nested under its group. Add for a page files into the page table. A repeated write to the same
 * property replaces the earlier value, and Clear empties all three tables and resets
 * IsChangedControls.
 */
using System;
using System.Collections.Generic;
using ZalraRia.Utility;
using ZalraRia.eForm.Base.ValueTypes;

using ZalraRia.Exceptions;
using ZalraRia.eForm.Base.Controls;
using System.Windows.Forms;
using ZalraRia.eForm.Base.Properties;

namespace ZalraRia.eForm.Base.Document
{
	public class ChangedControls
	{
		/// <summary>
		/// Maps a page key to an inner map whose values take two shapes: a control ID maps to a
		/// property dictionary (name to value), and an external group ID maps to a dictionary of
		/// control IDs to property dictionaries. Readers must cast according to which kind of key
		/// they hold.
		/// </summary>
		static Dictionary<string, Dictionary<string, object>> _changedFormList = new Dictionary<string, Dictionary<string, object>>();
		/// <summary>
		/// Maps a page ID to property name to value, for changes made to pages themselves.
		/// </summary>
		static Dictionary<string, Dictionary<string, string>> _changedPageList = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Maps a page key to an external group's control ID to its property dictionary; only
        /// changes on ExternalGroup controls themselves land here.
        /// </summary>
        static Dictionary<string, Dictionary<string, object>> _changedExterGroupList = new Dictionary<string, Dictionary<string, object>>();

		/// <summary>
		/// Set true by either Add when a value is stored; only Clear sets it back to false.
		/// </summary>
		public static bool IsChangedControls = false;

		public static void Clear()
		{
			_changedFormList.Clear();
			_changedPageList.Clear();
            _changedExterGroupList.Clear();

			IsChangedControls = false;

		}

		public static void Add(ControlBase controlBase, string propertyName, string propertyValue)
		{
			DocumentElementBase ipd = null;
			// GetPage also fills ipd through the ref argument; when both come back null the
			// control has no owner to key it by, and nothing is recorded.
			Page page = ControlBase.GetPage(controlBase, ref ipd);

            ExternalGroup externalGroup = ControlBase.GetExternalGroup(controlBase);

			if (page == null && ipd == null) return;

			string pageID = string.Empty;

			// A page without an Id is keyed by its index as text, e.g. an empty Id and Index 3
			// give the key "3".
			if (page != null)
			{
				if (string.IsNullOrEmpty(page.Id))
				{
					pageID = page.Index.ToString();
				}
				else
				{
					pageID = page.Id;
				}

			}

			// A non-null ipd replaces the page key with one fixed key, so changes from every
			// control under such elements share a single entry.
			if (ipd != null)
			{
				pageID = "changed-form changed repeat";
			}

			string ControlID = controlBase.Id;
			string externalGroupID = string.Empty;

            if (externalGroup != null)
            {
                externalGroupID = externalGroup.Id;
            }

			// Changes without a usable page key or control ID are dropped, and the flag is left
			// unchanged.
			if (string.IsNullOrEmpty(pageID)) return;
			if (string.IsNullOrEmpty(ControlID)) return;

            // An external group control files its own properties in the separate table; a control
            // inside a group goes to the form table together with the group ID.
            if (controlBase is ExternalGroup)
            {
                AddChangedExterGroupControl(pageID, ControlID, propertyName, propertyValue);
            }
            else
            {
                AddChangedControl(pageID, ControlID, externalGroupID, propertyName, propertyValue, externalGroup);
            }

			IsChangedControls = true;
		}

        /// <summary>
        /// Builds the page and control levels on demand, then sets or replaces the property value.
        /// </summary>
        private static void AddChangedExterGroupControl(string pageID, string ControlID, string propertyName, string propertyValue)
        {
            if (_changedExterGroupList.ContainsKey(pageID))
            {
                Dictionary<string, object> pageControlList = _changedExterGroupList[pageID];
                if (pageControlList.ContainsKey(ControlID))
                {
                    Dictionary<string, string> propertyList = pageControlList[ControlID] as Dictionary<string, string>;
                    if (propertyList.ContainsKey(propertyName))
                    {
                        propertyList[propertyName] = propertyValue;
                    }
                    else
                    {
                        propertyList.Add(propertyName, propertyValue);
                    }
                }
                else
                {
                    Dictionary<string, string> propertyList = new Dictionary<string, string>();
                    propertyList.Add(propertyName, propertyValue);
                    pageControlList.Add(ControlID, propertyList);
                }
            }
            else
            {
                Dictionary<string, object> pageControlList = new Dictionary<string, object>();
                Dictionary<string, string> propertyList = new Dictionary<string, string>();
                propertyList.Add(propertyName, propertyValue);
                pageControlList.Add(ControlID, propertyList);

                _changedExterGroupList.Add(pageID, pageControlList);
            }
        }

		private static void AddChangedControl(string pageID, string ControlID, string externalGroupID, string propertyName, string propertyValue, ExternalGroup externalGroup)
		{
			if (_changedFormList.ContainsKey(pageID))
			{
				Dictionary<string, object> pageControlList = _changedFormList[pageID];
                // Controls inside a group sit one level deeper, in the order page, group, control,
                // property.
                if (externalGroup != null)
                {
                    if (pageControlList.ContainsKey(externalGroupID))
                    {
                        var groupControlList = pageControlList[externalGroupID] as Dictionary<string, Dictionary<string, string>>;
                        if (groupControlList.ContainsKey(ControlID))
                        {
                            Dictionary<string, string> propertyList = groupControlList[ControlID];
                            if (propertyList.ContainsKey(propertyName))
                            {
                                propertyList[propertyName] = propertyValue;
                            }
                            else
                            {
                                propertyList.Add(propertyName, propertyValue);
                            }
                        }
                        else
                        {
                            Dictionary<string, string> propertyList = new Dictionary<string, string>();
                            propertyList.Add(propertyName, propertyValue);
                            groupControlList.Add(ControlID, propertyList);
                        }
                    }
                    else
                    {
                        Dictionary<string, Dictionary<string, string>> pageControlNewList = new Dictionary<string, Dictionary<string, string>>();
                        Dictionary<string, string> propertyNewList = new Dictionary<string, string>();
                        propertyNewList.Add(propertyName, propertyValue);
                        pageControlNewList.Add(ControlID, propertyNewList);
                        pageControlList.Add(externalGroupID, pageControlNewList);
                    }
                }
                else
                {
                    if (pageControlList.ContainsKey(ControlID))
                    {
                        Dictionary<string, string> propertyList = pageControlList[ControlID] as Dictionary<string, string>;
                        if (propertyList.ContainsKey(propertyName))
                        {
                            propertyList[propertyName] = propertyValue;
                        }
                        else
                        {
                            propertyList.Add(propertyName, propertyValue);
                        }
                    }
                    else
                    {
                        Dictionary<string, string> propertyList = new Dictionary<string, string>();
                        propertyList.Add(propertyName, propertyValue);
                        pageControlList.Add(ControlID, propertyList);
                    }
                }
			}
			else
			{
                // On the first change for a page, creates the page map holding only this control's
                // entry, in the grouped or ungrouped shape.
                Dictionary<string, object> pageControlList = new Dictionary<string, object>();
                if (externalGroup != null)
                {
                    Dictionary<string, Dictionary<string, string>> propertyNewList = new Dictionary<string, Dictionary<string, string>>();
                    Dictionary<string, string> propertyNewListTemp = new Dictionary<string, string>();
                    propertyNewListTemp.Add(propertyName, propertyValue);
                    propertyNewList.Add(ControlID, propertyNewListTemp);
                    pageControlList.Add(externalGroupID, propertyNewList);
                }
                else
                {            
                    Dictionary<string, string> propertyList = new Dictionary<string, string>();
                    propertyList.Add(propertyName, propertyValue);
                    pageControlList.Add(ControlID, propertyList);
                }
				_changedFormList.Add(pageID, pageControlList);
			}
		}

		public static void Add(Page changePage, string propertyName, string propertyValue)
		{
			Page page = changePage;
			// Page changes need a non-empty Id; unlike control changes there is no fallback to the
			// page index.
			if (page == null) return;

			string pageID = page.Id;

			if (string.IsNullOrEmpty(pageID)) return;

			if (_changedPageList.ContainsKey(pageID))
			{
				Dictionary<string, string> pageControlList = _changedPageList[pageID];
				if (pageControlList.ContainsKey(propertyName))
				{
					pageControlList[propertyName] = propertyValue;
				}
				else
				{
					pageControlList.Add(propertyName, propertyValue);
				}
			}
			else
			{
				Dictionary<string, string> propertyList = new Dictionary<string, string>();
				propertyList.Add(propertyName, propertyValue);

				_changedPageList.Add(pageID, propertyList);
			}

			IsChangedControls = true;
		}

		public static void RemoveChangedControl(string ControlID)
		{
			if (_changedFormList.ContainsKey(ControlID))
			{
				_changedFormList.Remove(ControlID);
			}
		}

		public static void RemoveChangedControlProperty(string pageID, string ControlID, string propertyName)
		{

		}

        /// <summary>
        /// The getters return the live dictionaries rather than copies, so callers see later
        /// changes, and Clear empties what they hold.
        /// </summary>
        public static Dictionary<string, Dictionary<string, object>> GetChangedFormList()
		{
			return _changedFormList;
		}

        public static Dictionary<string, Dictionary<string, object>> GetChangedExterGroupList()
        {
            return _changedExterGroupList;
        }

		public static Dictionary<string, Dictionary<string, string>> GetChangedPageList()
		{
			return _changedPageList;
		}
	}
}
