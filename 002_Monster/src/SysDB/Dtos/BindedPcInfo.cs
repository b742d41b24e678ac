/*
 * Holds one record of three values as nullable or string fields behind virtual properties on
 * Way.Lib.DataModel; each setter stores a new value and calls OnPropertyChanged with the name, old
 * and new values only when the value actually differs.
 */
namespace SysDB.Dtos
{
    /// <summary>
    /// 绑定计算机信息表
    /// </summary>
    public class BindedPcInfo : Way.Lib.DataModel
    {
		#region Model

        private int? _id;
		private int? _UserId;
		private string _Pcinfo;
		public BindedPcInfo()
		{
		}

        public virtual int? id
        {
            set
            {
                if (_id != value)
                {
                    var tmp= _id;
                    _id = value;
                    OnPropertyChanged("id",tmp, value);
                }
            }
            get{return _id;}
        }

        public virtual int? UserId
        {
            set
            {
                if (_UserId != value)
                {
                    var tmp= _UserId;
                    _UserId = value;
                    OnPropertyChanged("UserId",tmp, value);
                }
            }
            get{return _UserId;}
        }
        public virtual string Pcinfo
        {
            set
            {
                // A null Pcinfo and any non-null string compare unequal, so the first assignment
                // of text to a new instance always raises the call.
                if (_Pcinfo != value)
                {
                    var tmp= _Pcinfo;
					_Pcinfo = value;
                    OnPropertyChanged("Pcinfo", tmp, value);
                }
            }
            get{return _Pcinfo;}
        }
		#endregion Model

    }
}
