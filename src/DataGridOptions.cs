using System.Collections.Generic;
using System;
using System.Drawing;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>
    /// 表格控件选项类
    /// </summary>
    public class DataGridOptions : BaseControlOptions
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DataGridOptions()
        {
            // Defaults set here are what every grid gets unless a view overrides them; several
            // target obsolete members, so removing those properties means removing these lines
            // too.
            this.IsFitColumns = true;
            this.EditerLoadModel = EditerLoadModelEnum.DoubleClickRow;
            this.EditerModel = EditerModelEnum.Disabled;
            // Ten rows per page only matters while IsPagination stays true; a null PageSize is
            // possible because the property is nullable.
            this.PageSize = 10;
            // Alternating row background is on by default, though its own summary says CSS/HTML
            // generation does not use it.
            this.CorssRowsStyle = true;
            // With this true the control references EasyUI styles itself, so pages need not add
            // the EasyUI classes by hand.
            this.IsAutoAddEasyUIClass = true;
            this.IsPagination = true;
            this.IsShowTitle = true;
            this.IsShowHeader = true;
            // Grids load their data through DataSourceUrl rather than posting the page back,
            // unless a caller turns this on.
            this.IsPostBack = false;
            this.IsVerticalExpand = false;
            // This path is site-root relative and is written out as given, so a deployment under a
            // virtual directory needs an adjusted value.
            this.TitleImgPath = "/Images/Title/list1.png";
            this.PagerType = PagerType.Normal;
            // Hover highlighting is off by default; RowHighlightFun, when set, replaces whatever
            // highlighting these settings would produce.
            this.IsMouseOverHighlight = false;
        }

        /// <summary>
        /// 查询参数
        /// </summary>
        public Object QueryParams { get; set; }

        /// <summary>
        /// EasyUI控件，是否自动添加类（即在内部引用EasyUI的样式）
        /// </summary>
        public bool IsAutoAddEasyUIClass { get; set; }

        /// <summary>
        /// 是否自动加载
        /// </summary>
        public bool? IsAutoLoad { get; set; }

        /// <summary>
        /// 是否高度自动
        /// </summary>
        public bool? IsAutoHeight { get; set; }

        /// <summary>
        /// 是否垂直方向可以扩展
        /// </summary>
        [Obsolete]
        public bool IsVerticalExpand { get; set; }

        /// <summary>
        /// 最大高度
        /// </summary>
        public int? MaxHeight { get; set; }

        /// <summary>
        /// 分页条样式
        /// </summary>
        public PagerType PagerType { get; set; }

        /// <summary>
        /// 操作列的显示样式
        /// </summary>
        public OpreationColStyles OpreationColStyle { get; set; }

        /// <summary>
        /// 列集合
        /// </summary>
        public List<DataGridColumn> Columns { get; set; }

        /// <summary>
        /// 是否在选择复选框时也选中行
        /// </summary>
        [Obsolete]
        public bool? IsSelectOnCheck { get; set; }

        /// <summary>
        /// 是否是单选（即指选取复选框的中的单选）
        /// </summary>
        [Obsolete]
        public bool? IsSingleSelect { get; set; }

        /// <summary>
        /// 是否在选择行时就强制请选择行的复选框中
        /// </summary>
        [Obsolete]
        public bool? IsCheckOnSelect { get; set; }

        /// <summary>
        /// 是否显示行号
        /// </summary>
        [Obsolete]
        public bool? IsShowRowNumbers { get; set; }

        /// <summary>
        /// 是否使用分页器
        /// </summary>
        public bool? IsPagination { get; set; }

        /// <summary>
        /// 是否使用自适应
        /// </summary>
        [Obsolete]
        public bool? IsFitColumns { get; set; }

        /// <summary>
        /// 是否可以选择多行
        /// </summary>
        [Obsolete]
        public bool? IsCrossSelectable { get; set; }

        /// <summary>
        /// 是否要回发页面
        /// </summary>
        public bool? IsPostBack { get; set; }

        /// <summary>
        /// 数据源地址
        /// </summary>
        public string DataSourceUrl { get; set; }

        /// <summary>
        /// 样式：注意CSS样式的编码：#,号，音乐符和反斜杠都要使用反斜杠转换为十六进制编码
        /// </summary>
        public string Style { get; set; }

        /// <summary>
        /// 查询表单ID
        /// </summary>
        public string QueryFormID { get; set; }

        /// <summary>
        /// 在数据表格内容加载成功以后
        /// </summary>
        public string OnLoadSuccessFun { get; set; }

        /// <summary>
        /// 行高亮显示时的颜色
        /// </summary>
        public Color? RowHighlightColor { get; set; }

        /// <summary>
        /// 当鼠标经过行的时候，进行高亮显示
        /// </summary>
        public bool IsMouseOverHighlight { get; set; }

        /// <summary>
        /// 行单击时，进行高亮显示触发的函数（这会覆盖上面的类型）
        /// </summary>
        public string RowHighlightFun { get; set; }

        /// <summary>
        /// 从子表格中删除一行数据时
        /// </summary>
        public string OnSubRowItemDelete { get; set; }

        /// <summary>
        /// 分页大小
        /// </summary>
        public int? PageSize { get; set; }

        /// <summary>
        /// 交替不同底色,生成csshtml时nouse
        /// </summary>
        public bool? CorssRowsStyle { get; set; }

        /// <summary>
        /// 编辑器（内联编辑器）模式
        /// </summary>
        [Obsolete]
        public EditerModelEnum EditerModel { get; set; }

        /// <summary>
        /// 编辑器（内敛编辑器）的加载模式
        /// </summary>
        [Obsolete]
        public EditerLoadModelEnum EditerLoadModel { get; set; }

        /// <summary>
        /// 编辑处理器地址：该器件为内联编辑时才提交编辑数据的
        /// </summary>
        [Obsolete]
        public string EditerHandleUrl { get; set; }

        /// <summary>
        /// 编辑处理器参数字段（用逗号相隔）:字段可以使用 table.field格式
        /// </summary>
        [Obsolete]
        public string EditerHandleUrlParamFields { get; set; }

        /// <summary>
        /// 是否显示标题
        /// </summary>
        public bool IsShowTitle { get; set; }

        /// <summary>
        /// 是否显示列的标题
        /// </summary>
        public bool IsShowHeader { get; set; }

        /// <summary>
        /// 标题前缀的小图标路径
        /// </summary>
        [Obsolete]
        public string TitleImgPath { get; set; }

        /// <summary>
        /// 子表格
        /// </summary>
        public ISubTableRow SubTableRow { get; set; }

        /// <summary>
        /// 自定义行样式函数
        /// </summary>
        public string CustomerRowStyleFun { get; set; }

        /// <summary>
        /// 行双击时的响应函数
        /// </summary>
        public string OnDoubleClickRow { get; set; }

        /// <summary>
        /// 行单击时的响应函数
        /// </summary>
        public string OnClickRow { get; set; }

    }
}
