using System.Collections.Generic;

namespace Branebex.Web.Controls.Mvc
{
    /// <summary>JSON返回格式，{ total:number, rows:[] }</summary>  
    /// <typeparam name="T"></typeparam>
    public class JsonDataGridResult<T> where T : class
    {
        /// <summary>Initializes a new instance of the <see cref="JsonDataGridResult{T}"/> class.</summary>
        public JsonDataGridResult()
        {
            // An empty result serialises as {"total":0,"rows":[]}, so the grid is never given null
            // rows.
            this.total = 0;
            this.rows = new List<T>();
        }

        /// <summary>总记录数</summary> 
        public int total { get; set; }

        /// <summary>数据行</summary> 
        public IEnumerable<T> rows { get; set; }
    }//end class
}
