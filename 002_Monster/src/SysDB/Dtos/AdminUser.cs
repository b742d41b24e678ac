/*
 * Holds one admin record as seven private backing fields behind virtual properties, built on
 * Way.Lib.DataModel. Every setter follows the same steps: compare the incoming value with the
 * stored one, and only if they differ keep the old value, store the new one and call the inherited
 * OnPropertyChanged with the property name, old value and new value. Assigning an equal value does
 * nothing and makes no call, and the empty constructor leaves every field null.
 */
namespace SysDB.Dtos
{
    /// <summary>
    /// 管理员
    /// </summary>
    public class AdminUser : Way.Lib.DataModel
    {
		#region Model

        private int? _id;
		private string _UserName;
		private string _Password;
		private AdminUser_RoleEnum? _Role;
		private string _PhoneNumber;
		private int? _MaxCount;
		private int? _CreatedCount;
		public AdminUser()
		{
		}

        public virtual int? id
        {
            set
            {
                // Nullable comparison is lifted here: null to 5 counts as a change and raises the
                // call, while null to null and 5 to 5 raise nothing.
                if (_id != value)
                {
                    var tmp= _id;
                    _id = value;
                    // The old value is read into tmp before the assignment and the call comes
                    // after it, so anything OnPropertyChanged runs that reads id already sees the
                    // new value.
                    OnPropertyChanged("id",tmp, value);
                }
            }
            get{return _id;}
        }

        public virtual string UserName
        {
            set
            {
                // String != compares characters ordinally, so a different instance holding the
                // same text is treated as unchanged.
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
                if (_Password != value)
                {
                    var tmp= _Password;
					_Password = value;
                    OnPropertyChanged("Password", tmp, value);
                }
            }
            get{return _Password;}
        }
        public virtual AdminUser_RoleEnum? Role
        {
            set
            {
                if (_Role != value)
                {
                    var tmp= _Role;
                    _Role = value;
                    OnPropertyChanged("Role",tmp, value);
                }
            }
            get{return _Role;}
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
        public virtual int? MaxCount
        {
            set
            {
                if (_MaxCount != value)
                {
                    var tmp= _MaxCount;
                    _MaxCount = value;
                    OnPropertyChanged("MaxCount",tmp, value);
                }
            }
            get{return _MaxCount;}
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
		#endregion Model

    }
}
