/*
 * Renders a grid operation button as an anchor tag whose attributes carry click, visibility,
 * Ajax-callback and data-sending settings for client script. Render starts from GetAttributesList,
 * drops the id, then adds or rewrites attributes in a fixed order and joins them into the tag. The
 * inner content is an image, the Text or the Href, tried in that order. The constructor sets
 * IncludedData to None, which yields an empty sendData attribute.
 */
using Branebex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 操作 按钮列
    /// </summary>
    public class OperateButton : LinkButton
    {
        /// <summary>
        /// Hides the base Text; Render copies this value into base.Text before it builds the tag.
        /// </summary>
        new public string Text { get; set; }

        /// <summary>
        /// 按钮显示文本的设置参数
        /// </summary>
        public string Handle { get; set; }

        /// <summary>
        /// 按钮显示条件
        /// </summary>
        public string VisibleFun { get; set; }

        /// <summary>
        /// 按钮列的形式  目前 控制了 按钮列的两种显示样式： ico（以图标形式显示 默认）、button（以铵钮按钮 形式显示）
        /// </summary>
        [Obsolete]
        public OpreationColButtonStyles OpreationColButtonStyle { get; set; }

        /// <summary>
        /// Ajax请求之前的处理方法
        /// </summary>
        public string BeforeFun { get; set; }

        /// <summary>
        /// Ajax请求成功时执行的方法
        /// </summary>
        public string SuccessFun { get; set; }

        /// <summary>
        /// Ajax调用完成执行后方法
        /// </summary>
        public string CallBackFun { get; set; }

        /// <summary>
        /// Ajax请求异常的处理方法
        /// </summary>
        public string ErrorFun { get; set; }

        /// <summary>
        /// onclick 方法的js
        /// </summary>
        public string OnClick { get; set; }


        /// <summary>
        /// 调用此事件方法值的类型
        /// </summary>
        public IncludedData IncludedData { get; set; }

        /// <summary>
        /// 事件方法自带的值 多个以 , 分隔
        /// </summary>
        public string IncludedDataParm { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public OperateButton()
        {
            this.IncludedData = IncludedData.None;
        }
        /// <summary>
        /// 呈现HTML
        /// </summary>
        public override string Render()
        {
            // This array is indexed by the integer value of OpreationColButtonStyle, so that value
            // must lie from 0 to 3 or the lookup throws IndexOutOfRangeException.
            string[] buttonStyleClasses = { "", "ff-icon ff-icon-edit", "ff-btn ff-btn-small ff-btn-warning", "" };
            // Later steps add onclick, fieldValue and other keys with Dictionary.Add, which throws
            // if this list already holds the key. With a Handle set and no OnClick, onclick ends
            // as handleMethodColButton(this),btnClick(this).
            Dictionary<string, string> attributesList = this.GetAttributesList();

            //去除ID
            if (attributesList.ContainsKey("id"))
                attributesList.Remove("id");

            //Text
            base.Text = this.Text;

            //Click事件
            if (!string.IsNullOrEmpty(this.OnClick))
                attributesList.Add("onclick", OnClick);
            else
                attributesList.Add("onclick", "btnClick(this)");

            //Handle事件（按钮点击事件）
            if (!string.IsNullOrEmpty(this.Handle))
                attributesList["onclick"] = "handleMethodColButton(this)," + attributesList["onclick"];

            //按钮Visible（按钮显示条件）
            if (!string.IsNullOrEmpty(this.VisibleFun))
            {
                // VisibleFun is wrapped as a function of procsVal, so procsVal.State==1 gives
                // function(procsVal){ return procsVal.State==1; }. Any existing fun value stays
                // first, and the new function follows a comma.
                if (attributesList.ContainsKey("fun"))
                {
                    /*将Visible事件追加至原fun事件内容的后端*/
                    if (!string.IsNullOrEmpty(attributesList["fun"]))
                    {
                        // An empty existing fun gets no comma, so the result never starts with
                        // one.
                        attributesList["fun"] = attributesList["fun"] + ",";
                    }
                    attributesList["fun"] = attributesList["fun"] + "function(procsVal){ return " + this.VisibleFun + "; }";
                }
                else
                {
                    attributesList.Add("fun", "function(procsVal){ return " + this.VisibleFun + "; }");
                }
            }

            //fieldValue接收参数
            StringBuilder sbStr = new StringBuilder();
            // fieldValue is Handle with every HandleBeginFlag replaced by HandleEndFlag, or an
            // empty string when Handle is empty.
            attributesList.Add("fieldValue", string.IsNullOrEmpty(this.Handle) ? "" : this.Handle.Replace(CommPar.HandleBeginFlag, CommPar.HandleEndFlag));

            //样式（按钮外观）
            switch (this.OpreationColButtonStyle)
            {
                // Both branches pick the class by the enum's integer value from buttonStyleClasses.
                case OpreationColButtonStyles.Red:
                    attributesList["class"] = buttonStyleClasses[(int)this.OpreationColButtonStyle];
                    break;
                case OpreationColButtonStyles.Blue:
                default:
                    attributesList["class"] = buttonStyleClasses[(int)this.OpreationColButtonStyle];
                    break;
            }

            //值类型
            if (attributesList.ContainsKey("sendData"))
                attributesList.Remove("sendData");
            // sendData and submitData are cleared here so the IncludedData switch below can Add
            // sendData without a duplicate-key exception.
            if (attributesList.ContainsKey("submitData"))
                attributesList.Remove("submitData");

            //事件
            if (!string.IsNullOrEmpty(this.BeforeFun))
                attributesList.Add("beforeFun", this.BeforeFun);
            // Each Ajax callback attribute is written only when its function name is non-empty.
            if (!string.IsNullOrEmpty(this.SuccessFun))
                attributesList.Add("successFun", this.SuccessFun);
            if (!string.IsNullOrEmpty(this.CallBackFun))
                attributesList.Add("callBackFun", this.CallBackFun);
            if (!string.IsNullOrEmpty(this.ErrorFun))
                attributesList.Add("errorFun", this.ErrorFun);

            //赋值段参数
            switch (this.IncludedData)
            {
                case IncludedData.Table_CurrentRow:
                    attributesList.Add("sendData", "currRow");
                    break;
                case IncludedData.Table_Selections:
                    // IncludedDataParm follows a comma, so a parameter of a,b gives
                    // selections,a,b; an empty parameter gives just selections.
                    attributesList.Add("sendData", "selections" + (string.IsNullOrEmpty(this.IncludedDataParm) ? "" : "," + this.IncludedDataParm));
                    break;
                default:
                    // None and any other value still write sendData, as an empty string.
                    attributesList.Add("sendData", "");
                    break;
            }

            //输出整理
            sbStr.Append("<a ");
            // Each attribute is written as key="value" in the dictionary's enumeration order, with
            // the value inserted as it stands.
            sbStr.Append(string.Join(" ", attributesList.Select(i => string.Format("{0}=\"{1}\"", i.Key, i.Value))));
            // Inside the tag an ImageURL wins, with Text as its alt text; otherwise Text is shown,
            // then Href, and with none of the three Render throws.
            sbStr.Append(">");

            //内部内容 
            if (!string.IsNullOrEmpty(this.ImageURL))
                sbStr.AppendFormat("<img src=\"{0}\" alt=\"{1}\" style=\"border:0\" runat=\"server\" />", this.ImageURL, this.Text);
            else if (!string.IsNullOrEmpty(this.Text))
                sbStr.AppendFormat("<span class=\"ff-txt-underline\" runat=\"server\">{0}</span>", this.Text);
            else if (!string.IsNullOrEmpty(this.Href))
                sbStr.AppendFormat("<span class=\"ff-txt-underline\" runat=\"server\">{0}</span>", this.Href);
            else
                throw new Exception("OperateButton 链接至少有文本或图片中的一种才能显示");
            sbStr.Append("</a>");
            // Every empty div pair in the finished markup, including one that comes from an
            // attribute value, is removed before the markup is returned.
            return sbStr.ToString().Replace("<div></div>", "");
        }
    }
}
