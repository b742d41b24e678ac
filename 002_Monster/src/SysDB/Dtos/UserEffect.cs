/*
 * Holds one record of eight values as nullable or string fields behind virtual properties on
 * Way.Lib.DataModel. Every setter follows one pattern: compare the values, and if they differ,
 * remember the old value, store the new one, then hand the name, old and new values to the
 * inherited OnPropertyChanged. An assignment that leaves the value unchanged makes no call, and
 * the constructor initialises nothing, so all properties start null.
 */
using System;


namespace SysDB.Dtos
{
    /// <summary>
    /// 用户特效表
    /// </summary>
    public class UserEffect : Way.Lib.DataModel
    {
		#region Model

        private int? _id;
		private int? _UserId;
		private string _FileName;
		private UserEffect_TypeEnum? _Type;
		private string _Name;
		private int? _Version;
		private DateTime? _LastwriteTime;
		private int? _FileSize;
		public UserEffect()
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
        public virtual string FileName
        {
            set
            {
                // String comparison here is ordinal and case-sensitive, so changing only the
                // letter case of FileName counts as a change and raises the call.
                if (_FileName != value)
                {
                    var tmp= _FileName;
					_FileName = value;
                    OnPropertyChanged("FileName", tmp, value);
                }
            }
            get{return _FileName;}
        }
        public virtual UserEffect_TypeEnum? Type
        {
            set
            {
                if (_Type != value)
                {
                    var tmp= _Type;
                    _Type = value;
                    OnPropertyChanged("Type",tmp, value);
                }
            }
            get{return _Type;}
        }
        public virtual string Name
        {
            set
            {
                if (_Name != value)
                {
                    var tmp= _Name;
					_Name = value;
                    OnPropertyChanged("Name", tmp, value);
                }
            }
            get{return _Name;}
        }
        public virtual int? Version
        {
            set
            {
                // Example: with Version null, setting 3 passes ("Version", null, 3); setting 3
                // again is skipped because 3 != 3 is false.
                if (_Version != value)
                {
                    var tmp= _Version;
                    _Version = value;
                    OnPropertyChanged("Version",tmp, value);
                }
            }
            get{return _Version;}
        }
        public virtual DateTime? LastwriteTime
        {
            set
            {
                // Two DateTime values with equal ticks but different Kind compare equal, so such
                // an assignment is skipped and the stored Kind stays.
                if (_LastwriteTime != value)
                {
                    var tmp= _LastwriteTime;
                    _LastwriteTime = value;
                    OnPropertyChanged("LastwriteTime",tmp, value);
                }
            }
            get{return _LastwriteTime;}
        }
        public virtual int? FileSize
        {
            set
            {
                // FileSize is a nullable int, so it holds at most int.MaxValue (2,147,483,647);
                // any wider size has to be narrowed before it can be assigned.
                if (_FileSize != value)
                {
                    var tmp= _FileSize;
                    _FileSize = value;
                    OnPropertyChanged("FileSize",tmp, value);
                }
            }
            get{return _FileSize;}
        }
		#endregion Model

    }
}
