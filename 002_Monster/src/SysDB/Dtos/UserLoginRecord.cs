/*
 * Holds one record of three values as nullable fields behind virtual properties on
 * Way.Lib.DataModel; each setter calls the inherited OnPropertyChanged with the name, old and new
 * values only after storing a value that differs from the stored one.
 */
using System;


namespace SysDB.Dtos
{
    /// <summary>
    /// 用户登录记录
    /// </summary>
    public class UserLoginRecord : Way.Lib.DataModel
    {
		#region Model

        private int? _id;
		private int? _UserId;
		private DateTime? _LoginTime;
		public UserLoginRecord()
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
        public virtual DateTime? LoginTime
        {
            set
            {
                // DateTime? comparison treats equal ticks as equal regardless of Kind, and treats
                // null against any time as a change.
                if (_LoginTime != value)
                {
                    var tmp= _LoginTime;
                    _LoginTime = value;
                    OnPropertyChanged("LoginTime",tmp, value);
                }
            }
            get{return _LoginTime;}
        }
		#endregion Model

    }
}
