/*
 * Grid column type that extends DataGridColumn's option list with tree metadata: a tree-column
 * type marker plus four required field names for id, text, parent id and sort order, all written
 * as data- attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Script.Serialization;
namespace Branebex.Web.Controls.Mvc
{
    public class TreeColumn : DataGridColumn
    {
        #region Properties
        /// <summary>
        /// All four names start as null, which GetOptionsList rejects, so each must be set before
        /// GetOptionsList runs.
        /// </summary>
        private string _IDFieldName;
        private string _TextFieldName;
        private string _ParentIDFieldName;
        private string _OrderByFieldName;
        /// <summary>
        /// IDFieldName
        /// </summary>
        public string IDFieldName
        {
            get
            {
                return _IDFieldName;
            }
            set
            {
                _IDFieldName = value;
            }
        }
        /// <summary>
        /// TextFieldName
        /// </summary>
        public string TextFieldName
        {
            get
            {
                return _TextFieldName;
            }
            set
            {
                _TextFieldName = value;
            }
        }
        /// <summary>
        /// ParentIDFieldName
        /// </summary>
        public string ParentIDFieldName
        {
            get
            {
                return _ParentIDFieldName;
            }
            set
            {
                _ParentIDFieldName = value;
            }
        }
        /// <summary>
        /// OrderByFieldName
        /// </summary>
        public string OrderByFieldName
        {
            get
            {
                return _OrderByFieldName;
            }
            set
            {
                _OrderByFieldName = value;
            }
        }
        #endregion
        /// <summary>
        ///  重写父类属性集合
        /// </summary>
        /// <returns></returns>
        protected override IDictionary<string, string> GetOptionsList()
        {
            // The base list is built first, so the base class's own checks run before these, and
            // the tree entries are added to the dictionary it returns.
            IDictionary<string, string> defaultOptions = base.GetOptionsList();
            // All four names are required, and each missing one throws a plain Exception with the
            // same message. Only null and empty values fail, so a name of "  " passes and is
            // written as an empty attribute after Trim.
            if (string.IsNullOrEmpty(this.IDFieldName))
            {
                throw new Exception("Title必须设置");
            }
            if (string.IsNullOrEmpty(this.TextFieldName))
            {
                throw new Exception("Title必须设置");
            }
            if (string.IsNullOrEmpty(this.ParentIDFieldName))
            {
                throw new Exception("Title必须设置");
            }
            if (string.IsNullOrEmpty(this.OrderByFieldName))
            {
                throw new Exception("Title必须设置");
            }
            defaultOptions.Add("data-fieldtype",   //设置显示列类型为树形列
                               "treecolumn");
            // Names are trimmed, so " ID " is written as data-col="ID".
            defaultOptions.Add("data-col", this.IDFieldName.Trim());
            // Each name is written exactly as given apart from trimming, with no check that such a
            // field exists.
            defaultOptions.Add("data-textfield", this.TextFieldName.Trim());
            defaultOptions.Add("data-parentidfield", this.ParentIDFieldName.Trim());
            defaultOptions.Add("data-orderbyfield", this.OrderByFieldName.Trim());
            return defaultOptions;
        }
    }
}
