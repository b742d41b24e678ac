/*
 * Holds one record of eight values, mixing strings, ints, a timestamp and a nullable enum, as
 * private fields behind virtual properties on Way.Lib.DataModel. Each setter calls the inherited
 * OnPropertyChanged with the property name, previous value and new value. It does so only after
 * storing the new value, and only when the two values differ by the type's equality. All fields
 * start null because the constructor assigns nothing.
 */
using System;


namespace SysDB.Dtos
{
    /// <summary>
    /// 注册码表
    /// </summary>
    public class SystemRegCode : Way.Lib.DataModel
    {
		#region Model

        private int? _id;
		private string _RegGuid;
		private int? _UserId;
		private int? _MakerUserId;
		private DateTime? _MakeTime;
		private SystemRegCode_RoleEnum? _Role;
		private string _ToUserName;
		private int? _AllowYears;
		public SystemRegCode()
		{
		}

        public virtual int? id
        {
            set
            {
                // The old value goes into tmp first because after the assignment the field already
                // holds the new one and the previous value would be lost.
                if (_id != value)
                {
                    var tmp= _id;
                    _id = value;
                    OnPropertyChanged("id",tmp, value);
                }
            }
            get{return _id;}
        }

        public virtual string RegGuid
        {
            set
            {
                if (_RegGuid != value)
                {
                    var tmp= _RegGuid;
					_RegGuid = value;
                    OnPropertyChanged("RegGuid", tmp, value);
                }
            }
            get{return _RegGuid;}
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
        public virtual int? MakerUserId
        {
            set
            {
                if (_MakerUserId != value)
                {
                    var tmp= _MakerUserId;
                    _MakerUserId = value;
                    OnPropertyChanged("MakerUserId",tmp, value);
                }
            }
            get{return _MakerUserId;}
        }
        public virtual DateTime? MakeTime
        {
            set
            {
                // Because DateTime equality ignores Kind, a value that differs from the stored one
                // only in Kind is treated as unchanged and is not stored.
                if (_MakeTime != value)
                {
                    var tmp= _MakeTime;
                    _MakeTime = value;
                    OnPropertyChanged("MakeTime",tmp, value);
                }
            }
            get{return _MakeTime;}
        }
        public virtual SystemRegCode_RoleEnum? Role
        {
            set
            {
                // A nullable enum compares by its underlying number, and the setter accepts any
                // value of the enum type, including numbers no member defines.
                if (_Role != value)
                {
                    var tmp= _Role;
                    _Role = value;
                    OnPropertyChanged("Role",tmp, value);
                }
            }
            get{return _Role;}
        }
        public virtual string ToUserName
        {
            set
            {
                if (_ToUserName != value)
                {
                    var tmp= _ToUserName;
					_ToUserName = value;
                    OnPropertyChanged("ToUserName", tmp, value);
                }
            }
            get{return _ToUserName;}
        }
        public virtual int? AllowYears
        {
            set
            {
                // Example: with 1 stored, setting 1 does nothing; setting 2 stores 2 and passes
                // ("AllowYears", 1, 2); setting null then stores null and passes ("AllowYears", 2,
                // null).
                if (_AllowYears != value)
                {
                    var tmp= _AllowYears;
                    _AllowYears = value;
                    OnPropertyChanged("AllowYears",tmp, value);
                }
            }
            get{return _AllowYears;}
        }
		#endregion Model

    }
}
