/*
 * Response shapes that pair an array of rows with a total row count: one fixed to ResInfo, one
 * generic over its element type.
 */
using SysDB.Dtos;

namespace Monster.Controllers.Community
{
    /// <summary>
    /// 列表信息输出模型
    /// </summary>
    public class ListResponse
    {
        public ResInfo[] datas { get; set; }

        /// <summary>
        /// 总行数
        /// </summary>
        public int totalCount { get; set; }
    }

    public class ListResponse<T>
    {
        public T[] datas { get; set; }

        /// <summary>
        /// 总行数
        /// </summary>
        public int totalCount { get; set; }
    }
}
