/*
 * Holds one user record of twenty-seven values as private backing fields behind virtual properties
 * on Way.Lib.DataModel. Every setter runs the same sequence: compare the incoming value with the
 * stored one using the type's equality. Only when they differ does it copy the old value to tmp,
 * store the new value, then call the inherited OnPropertyChanged with the property name, old and
 * new values. Most fields are nullable or strings and start null, but four are plain bool or
 * decimal and start at false or 0. Because assignments of an equal value are skipped, writing the
 * same data again produces no calls.
 */
using System;


namespace SysDB.Dtos
{
    /// <summary>
    /// 用户
    /// </summary>
    public class UserInfo : Way.Lib.DataModel
    {
		#region Model

        private int? _id;
		private string _RegGuid;
		private string _UserName;
		private string _Password;
		private string _PhoneNumber;
		private string _Email;
		private string _Platform;
		private bool? _IsPay;
		private string _LoginCode;
		private DateTime? _RegTime;
		private DateTime? _LastCheckTime;
		private bool? _Disable;
		private UserInfo_RoleEnum? _Role;
		private int? _CreatedCount;
		private int? _CloudSize;
		private DateTime? _ExpireTime;
		private int? _MyId;
		private int? _InvitorId;
		private int? _RootInvitorId;
		/// <summary>
		/// _IsSuperInvitor, _Balance, _RakeBack2 and _CanSellRes are non-nullable, so a new
		/// instance reads false or 0 for them rather than null, and their setters can never clear
		/// them to null.
		/// </summary>
		private bool _IsSuperInvitor;
		private decimal _Balance;
		private decimal? _RakeBack1;
		private decimal _RakeBack2;
		private int? _FriendGive;
		private bool _CanSellRes;
		private string _DisableSellReason;
		private string _NickName;
		public UserInfo()
		{
		}

        public virtual int? id
        {
            set
            {
                // With int?, null to a number and a number to null both count as changes; null to
                // null does not.
                if (_id != value)
                {
                    var tmp= _id;
                    _id = value;
                    // The call comes after the store, so code reached through OnPropertyChanged
                    // that reads id sees the new value, while tmp still hands it the previous one.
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
        public virtual string UserName
        {
            set
            {
                if (_UserName != value)
                {
                    var tmp= _UserName;
					_UserName = value;
                    OnPropertyChanged("UserName", tmp, value);
                }
            }
            get{return _UserName;}
        }
        public virtual string Password
        {
            set
            {
                // Ordinal string comparison: two strings with the same characters are equal even
                // if they are different objects, so re-assigning identical text raises nothing.
                if (_Password != value)
                {
                    var tmp= _Password;
					_Password = value;
                    OnPropertyChanged("Password", tmp, value);
                }
            }
            get{return _Password;}
        }
        public virtual string PhoneNumber
        {
            set
            {
                if (_PhoneNumber != value)
                {
                    var tmp= _PhoneNumber;
					_PhoneNumber = value;
                    OnPropertyChanged("PhoneNumber", tmp, value);
                }
            }
            get{return _PhoneNumber;}
        }
        public virtual string Email
        {
            set
            {
                if (_Email != value)
                {
                    var tmp= _Email;
					_Email = value;
                    OnPropertyChanged("Email", tmp, value);
                }
            }
            get{return _Email;}
        }
        public virtual string Platform
        {
            set
            {
                if (_Platform != value)
                {
                    var tmp= _Platform;
					_Platform = value;
                    OnPropertyChanged("Platform", tmp, value);
                }
            }
            get{return _Platform;}
        }
        public virtual bool? IsPay
        {
            set
            {
                // IsPay has three states; moving from null to false is a change and raises the
                // call, even though false is the bool default.
                if (_IsPay != value)
                {
                    var tmp= _IsPay;
                    _IsPay = value;
                    OnPropertyChanged("IsPay",tmp, value);
                }
            }
            get{return _IsPay;}
        }
        public virtual string LoginCode
        {
            set
            {
                if (_LoginCode != value)
                {
                    var tmp= _LoginCode;
					_LoginCode = value;
                    OnPropertyChanged("LoginCode", tmp, value);
                }
            }
            get{return _LoginCode;}
        }
        public virtual DateTime? RegTime
        {
            set
            {
                // DateTime equality looks at ticks only, so a value with the same ticks but a
                // different Kind is skipped and the stored Kind is kept.
                if (_RegTime != value)
                {
                    var tmp= _RegTime;
                    _RegTime = value;
                    OnPropertyChanged("RegTime",tmp, value);
                }
            }
            get{return _RegTime;}
        }
        public virtual DateTime? LastCheckTime
        {
            set
            {
                if (_LastCheckTime != value)
                {
                    var tmp= _LastCheckTime;
                    _LastCheckTime = value;
                    OnPropertyChanged("LastCheckTime",tmp, value);
                }
            }
            get{return _LastCheckTime;}
        }
        public virtual bool? Disable
        {
            set
            {
                if (_Disable != value)
                {
                    var tmp= _Disable;
                    _Disable = value;
                    OnPropertyChanged("Disable",tmp, value);
                }
            }
            get{return _Disable;}
        }
        public virtual UserInfo_RoleEnum? Role
        {
            set
            {
                // The nullable enum compares by its underlying number; any value of the enum type,
                // whether a defined member or not, is accepted and stored.
                if (_Role != value)
                {
                    var tmp= _Role;
                    _Role = value;
                    OnPropertyChanged("Role",tmp, value);
                }
            }
            get{return _Role;}
        }
        public virtual int? CreatedCount
        {
            set
            {
                if (_CreatedCount != value)
                {
                    var tmp= _CreatedCount;
                    _CreatedCount = value;
                    OnPropertyChanged("CreatedCount",tmp, value);
                }
            }
            get{return _CreatedCount;}
        }
        public virtual int? CloudSize
        {
            set
            {
                if (_CloudSize != value)
                {
                    var tmp= _CloudSize;
                    _CloudSize = value;
                    OnPropertyChanged("CloudSize",tmp, value);
                }
            }
            get{return _CloudSize;}
        }
        public virtual DateTime? ExpireTime
        {
            set
            {
                if (_ExpireTime != value)
                {
                    var tmp= _ExpireTime;
                    _ExpireTime = value;
                    OnPropertyChanged("ExpireTime",tmp, value);
                }
            }
            get{return _ExpireTime;}
        }
        public virtual int? MyId
        {
            set
            {
                if (_MyId != value)
                {
                    // MyId and id are separate fields with independent setters; changing one never
                    // touches the other.
                    var tmp= _MyId;
                    _MyId = value;
                    OnPropertyChanged("MyId",tmp, value);
                }
            }
            get{return _MyId;}
        }
        public virtual int? InvitorId
        {
            set
            {
                if (_InvitorId != value)
                {
                    var tmp= _InvitorId;
                    _InvitorId = value;
                    OnPropertyChanged("InvitorId",tmp, value);
                }
            }
            get{return _InvitorId;}
        }
        public virtual int? RootInvitorId
        {
            set
            {
                // RootInvitorId and InvitorId are set independently; neither setter reads or
                // updates the other, so callers must keep any relation between them.
                if (_RootInvitorId != value)
                {
                    var tmp= _RootInvitorId;
                    _RootInvitorId = value;
                    OnPropertyChanged("RootInvitorId",tmp, value);
                }
            }
            get{return _RootInvitorId;}
        }
        public virtual bool IsSuperInvitor
        {
            set
            {
                // For a non-nullable bool, assigning false to a new instance equals the default
                // and raises no call; only true does.
                if (_IsSuperInvitor != value)
                {
                    var tmp= _IsSuperInvitor;
					_IsSuperInvitor = value;
                    OnPropertyChanged("IsSuperInvitor", tmp, value);
                }
            }
            get{return _IsSuperInvitor;}
        }
        public virtual decimal Balance
        {
            set
            {
                // Decimal equality ignores scale: with 1.0m stored, setting 1.00m is treated as
                // unchanged, so the stored value keeps scale 1 and no call is made.
                if (_Balance != value)
                {
                    var tmp= _Balance;
					_Balance = value;
                    OnPropertyChanged("Balance", tmp, value);
                }
            }
            get{return _Balance;}
        }
        public virtual decimal? RakeBack1
        {
            set
            {
                // RakeBack1, unlike RakeBack2, is nullable, so null and 0m are different states
                // and moving between them raises the call.
                if (_RakeBack1 != value)
                {
                    var tmp= _RakeBack1;
                    _RakeBack1 = value;
                    OnPropertyChanged("RakeBack1",tmp, value);
                }
            }
            get{return _RakeBack1;}
        }
        public virtual decimal RakeBack2
        {
            set
            {
                // As with Balance, 0m is the starting value, so assigning 0m or 0.00m to a new
                // instance raises nothing.
                if (_RakeBack2 != value)
                {
                    var tmp= _RakeBack2;
					_RakeBack2 = value;
                    OnPropertyChanged("RakeBack2", tmp, value);
                }
            }
            get{return _RakeBack2;}
        }
        public virtual int? FriendGive
        {
            set
            {
                // Example: with 5 stored, setting 7 stores 7 and passes ("FriendGive", 5, 7);
                // setting 7 again is skipped.
                if (_FriendGive != value)
                {
                    var tmp= _FriendGive;
                    _FriendGive = value;
                    OnPropertyChanged("FriendGive",tmp, value);
                }
            }
            get{return _FriendGive;}
        }
        public virtual bool CanSellRes
        {
            set
            {
                // CanSellRes defaults to false like IsSuperInvitor, so on a new instance only a
                // change to true raises the call.
                if (_CanSellRes != value)
                {
                    var tmp= _CanSellRes;
					_CanSellRes = value;
                    OnPropertyChanged("CanSellRes", tmp, value);
                }
            }
            get{return _CanSellRes;}
        }
        public virtual string DisableSellReason
        {
            set
            {
                // A null DisableSellReason and any non-null string compare unequal, so the first
                // non-null assignment on a new instance always raises the call.
                if (_DisableSellReason != value)
                {
                    var tmp= _DisableSellReason;
					_DisableSellReason = value;
                    OnPropertyChanged("DisableSellReason", tmp, value);
                }
            }
            get{return _DisableSellReason;}
        }
        public virtual string NickName
        {
            set
            {
                if (_NickName != value)
                {
                    var tmp= _NickName;
					_NickName = value;
                    // The name literal passed on matches the property; renaming the property
                    // without updating this string would report a name that no longer exists.
                    OnPropertyChanged("NickName", tmp, value);
                }
            }
            get{return _NickName;}
        }
		#endregion Model

    }
}
