/*
 * Holds one order record of seven values as nullable or string fields behind virtual properties on
 * Way.Lib.DataModel. Each setter compares the new value with the stored one using the type's own
 * equality. Only on a difference does it save the old value, store the new one and pass the name,
 * old and new values to the inherited OnPropertyChanged. The constructor sets nothing, so every
 * property reads null until assigned.
 */
using System;


namespace SysDB.Dtos
{
    /// <summary>
    /// 支付订单
    /// </summary>
    public class PayOrder : Way.Lib.DataModel
    {
		#region Model

        private int? _id;
		private int? _UserId;
		private double? _Amount;
		private PayOrder_StatusEnum? _Status;
		private DateTime? _CreateTime;
		private DateTime? _CallbackTime;
		private string _TradeNumber;
		public PayOrder()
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
        public virtual double? Amount
        {
            set
            {
                // Double equality follows IEEE rules: NaN never equals itself, so assigning NaN
                // over NaN still raises a call each time, while 0.0 and -0.0 compare equal and
                // raise none.
                if (_Amount != value)
                {
                    var tmp= _Amount;
                    _Amount = value;
                    OnPropertyChanged("Amount",tmp, value);
                }
            }
            get{return _Amount;}
        }
        public virtual PayOrder_StatusEnum? Status
        {
            set
            {
                if (_Status != value)
                {
                    var tmp= _Status;
                    _Status = value;
                    OnPropertyChanged("Status",tmp, value);
                }
            }
            get{return _Status;}
        }
        public virtual DateTime? CreateTime
        {
            set
            {
                // DateTime equality compares ticks only and ignores Kind, so assigning a UTC value
                // with the same ticks as a stored local value raises nothing and keeps the stored
                // Kind.
                if (_CreateTime != value)
                {
                    var tmp= _CreateTime;
                    _CreateTime = value;
                    OnPropertyChanged("CreateTime",tmp, value);
                }
            }
            get{return _CreateTime;}
        }
        public virtual DateTime? CallbackTime
        {
            set
            {
                if (_CallbackTime != value)
                {
                    var tmp= _CallbackTime;
                    _CallbackTime = value;
                    OnPropertyChanged("CallbackTime",tmp, value);
                }
            }
            get{return _CallbackTime;}
        }
        public virtual string TradeNumber
        {
            set
            {
                if (_TradeNumber != value)
                {
                    var tmp= _TradeNumber;
					_TradeNumber = value;
                    OnPropertyChanged("TradeNumber", tmp, value);
                }
            }
            get{return _TradeNumber;}
        }
		#endregion Model

    }
}
