/*
 * Declares data-model classes for payment records, balance entries, resources, purchases and
 * replies, along with WPF helpers for controls, windows and grids. Every model setter compares the
 * new value with the stored one, stores it, and only then calls OnPropertyChanged with the
 * property name, the old value and the new value. BaseControl passes visual-parent and size
 * changes to a DataContext that implements IModel, and it lets a Render event replace the default
 * drawing. BaseWindow activates its owner after a close that was not cancelled. ControlHelper
 * captures the mouse between press and release. DataBindGrid builds one grid row per ItemsSource
 * item from an ItemTemplate, and it keeps an item-to-row dictionary in step with Add, Remove and
 * Reset notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace SysDB.Dtos {
    /// <summary>
    /// 充值历史
    /// </summary>
    public class PayHistory: Way.Lib.DataModel
    {
    /// <summary>
    /// Backing fields for the properties below; the class itself never writes them except through
    /// the setters.
    /// </summary>
    private System.Nullable<int> _id;
    private string _Phone;
    private string _TradeNo;
    private System.Nullable<double> _Amount;
    private System.Nullable<System.DateTime> _CreateTime;
    private System.Nullable<int> _Action;
    private System.Nullable<System.DateTime> _TradeTime;
	public PayHistory()
		{
		}
		
    public virtual System.Nullable<int> id {
    	get { return _id; }
        set {
				// For the Nullable properties, != is lifted. Assigning null to a field that is
				// already null counts as no change and raises no notification, while null versus
				// any value counts as a change.
				if (_id != value) {
					var old= _id;
    	        _id = value;
				// The old value is read before the field is overwritten so the notification can
				// carry both values; the same pattern repeats in every setter of these model
				// classes.
				this.OnPropertyChanged("id",old, value);
				}
			}
		}
		
    public virtual string Phone {
    	get { return _Phone; }
        set {
				// String != compares contents, not references, so assigning an equal string held
				// in a different instance does not notify.
				if (_Phone != value) {
					var old= _Phone;
    	        _Phone = value;
				this.OnPropertyChanged("Phone",old, value);
				}
			}
		}
		
    public virtual string TradeNo {
    	get { return _TradeNo; }
        set {
				if (_TradeNo != value) {
					var old= _TradeNo;
    	        _TradeNo = value;
				this.OnPropertyChanged("TradeNo",old, value);
				}
			}
		}
		
    public virtual System.Nullable<double> Amount {
    	get { return _Amount; }
        set {
				// Under lifted double comparison NaN != NaN is true, so assigning NaN again always
				// stores it and notifies again.
				if (_Amount != value) {
					var old= _Amount;
    	        _Amount = value;
				this.OnPropertyChanged("Amount",old, value);
				}
			}
		}
		
    public virtual System.Nullable<System.DateTime> CreateTime {
    	get { return _CreateTime; }
        set {
				if (_CreateTime != value) {
					var old= _CreateTime;
    	        _CreateTime = value;
				this.OnPropertyChanged("CreateTime",old, value);
				}
			}
		}
		
		/// <summary>
    /// 动作\n 0 余额支付\n 1 支付宝\n 2 支付宝回调\n 3 退款\n
    /// </summary>
    public virtual System.Nullable<int> Action {
    	get { return _Action; }
        set {
				if (_Action != value) {
					var old= _Action;
    	        _Action = value;
				this.OnPropertyChanged("Action",old, value);
				}
			}
		}
		
		/// <summary>
    /// 交易时间
    /// </summary>
    public virtual System.Nullable<System.DateTime> TradeTime {
    	get { return _TradeTime; }
        set {
				if (_TradeTime != value) {
					var old= _TradeTime;
    	        _TradeTime = value;
				this.OnPropertyChanged("TradeTime",old, value);
				}
			}
		}
    }
}
namespace SysDB.Dtos {
    /// <summary>
    /// 余额明细
    /// </summary>
    public class MoneyDetail: Way.Lib.DataModel
    {
    /// <summary>
    /// The non-nullable fields here start at 0, 0.0 or DateTime.MinValue. On a new instance,
    /// assigning one of those defaults (for example UserId = 0) is seen as no change and raises
    /// nothing.
    /// </summary>
    private System.Nullable<long> _id;
    private int _UserId;
    private double _Amount;
    private System.DateTime _CreateTime;
    private double _Balance;
    private string _Remark;
    private System.Nullable<int> _FromUserId;
	public MoneyDetail()
		{
		}
		
    public virtual System.Nullable<long> id {
    	get { return _id; }
        set {
				if (_id != value) {
					var old= _id;
    	        _id = value;
				this.OnPropertyChanged("id",old, value);
				}
			}
		}
		
    public virtual int UserId {
    	get { return _UserId; }
        set {
				if (_UserId != value) {
					var old= _UserId;
    	        _UserId = value;
				this.OnPropertyChanged("UserId",old, value);
				}
			}
		}
		
    public virtual double Amount {
    	get { return _Amount; }
        set {
				// Plain double comparison: with a stored value of 5.0, assigning 5.0 is skipped,
				// while any other value, NaN included, notifies.
				if (_Amount != value) {
					var old= _Amount;
    	        _Amount = value;
				this.OnPropertyChanged("Amount",old, value);
				}
			}
		}
		
    public virtual System.DateTime CreateTime {
    	get { return _CreateTime; }
        set {
				if (_CreateTime != value) {
					var old= _CreateTime;
    	        _CreateTime = value;
				this.OnPropertyChanged("CreateTime",old, value);
				}
			}
		}
		
    /// <summary>
    /// The class stores Balance independently of Amount; it is never computed from Amount.
    /// </summary>
    public virtual double Balance {
    	get { return _Balance; }
        set {
				if (_Balance != value) {
					var old= _Balance;
    	        _Balance = value;
				this.OnPropertyChanged("Balance",old, value);
				}
			}
		}
		
    public virtual string Remark {
    	get { return _Remark; }
        set {
				if (_Remark != value) {
					var old= _Remark;
    	        _Remark = value;
				this.OnPropertyChanged("Remark",old, value);
				}
			}
		}
		
    public virtual System.Nullable<int> FromUserId {
    	get { return _FromUserId; }
        set {
				if (_FromUserId != value) {
					var old= _FromUserId;
    	        _FromUserId = value;
				this.OnPropertyChanged("FromUserId",old, value);
				}
			}
		}
    }
}
namespace SysDB.Dtos {
    public class ResInfo: Way.Lib.DataModel
    {
    private System.Nullable<long> _id;
    private int _CreateUserId;
    private System.DateTime _CreateTime;
    private string _Title;
    private string _Content;
    /// <summary>
    /// 资源地址\n 如：\n nosql://23\n boku://24\n \n
    /// </summary>
    private string _Url;
    /// <summary>
    /// The decimal comparison is by numeric value, so assigning 1.00m when 1.0m is stored counts as
    /// equal and raises no notification.
    /// </summary>
    private decimal _Amount;
    /// <summary>
    /// Starts at the enum's zero value until it is assigned.
    /// </summary>
    private ResInfo_TypeEnum _Type;
    private int _BuyCount;
    private string _CreateUserName;
	public ResInfo()
		{
		}
		
		/// <summary>
    /// ID
    /// </summary>
    public virtual System.Nullable<long> id {
    	get { return _id; }
        set {
				if (_id != value) {
					var old= _id;
    	        _id = value;
				this.OnPropertyChanged("id",old, value);
				}
			}
		}
		
		/// <summary>
    /// 创建用户
    /// </summary>
    public virtual int CreateUserId {
    	get { return _CreateUserId; }
        set {
				if (_CreateUserId != value) {
					var old= _CreateUserId;
    	        _CreateUserId = value;
				this.OnPropertyChanged("CreateUserId",old, value);
				}
			}
		}
		
		/// <summary>
    /// 创建时间
    /// </summary>
    public virtual System.DateTime CreateTime {
    	get { return _CreateTime; }
        set {
				if (_CreateTime != value) {
					var old= _CreateTime;
    	        _CreateTime = value;
				this.OnPropertyChanged("CreateTime",old, value);
				}
			}
		}
		
		/// <summary>
    /// 标题
    /// </summary>
    public virtual string Title {
    	get { return _Title; }
        set {
				if (_Title != value) {
					var old= _Title;
    	        _Title = value;
				this.OnPropertyChanged("Title",old, value);
				}
			}
		}
		
		/// <summary>
    /// 描述
    /// </summary>
    public virtual string Content {
    	get { return _Content; }
        set {
				if (_Content != value) {
					var old= _Content;
    	        _Content = value;
				this.OnPropertyChanged("Content",old, value);
				}
			}
		}
		
		/// <summary>
    /// 资源地址\n 如：\n nosql://23\n boku://24\n \n
    /// </summary>
    public virtual string Url {
    	get { return _Url; }
        set {
				if (_Url != value) {
					var old= _Url;
    	        _Url = value;
				this.OnPropertyChanged("Url",old, value);
				}
			}
		}
		
		/// <summary>
    /// 购买价格
    /// </summary>
    public virtual decimal Amount {
    	get { return _Amount; }
        set {
				if (_Amount != value) {
					var old= _Amount;
    	        _Amount = value;
				this.OnPropertyChanged("Amount",old, value);
				}
			}
		}
		
    /// <summary>
    /// Enum values compare by their underlying number, so only an assignment of a different member
    /// notifies.
    /// </summary>
    public virtual ResInfo_TypeEnum Type {
    	get { return _Type; }
        set {
				if (_Type != value) {
					var old= _Type;
    	        _Type = value;
				this.OnPropertyChanged("Type",old, value);
				}
			}
		}
		
		/// <summary>
    /// 购买次数
    /// </summary>
    public virtual int BuyCount {
    	// Default is 0; the class never increments it, so callers must set the count explicitly.
    	get { return _BuyCount; }
        set {
				if (_BuyCount != value) {
					var old= _BuyCount;
    	        _BuyCount = value;
				this.OnPropertyChanged("BuyCount",old, value);
				}
			}
		}
		
		/// <summary>
    /// 创建用户昵称
    /// </summary>
    public virtual string CreateUserName {
    	get { return _CreateUserName; }
        set {
				if (_CreateUserName != value) {
					var old= _CreateUserName;
    	        _CreateUserName = value;
				this.OnPropertyChanged("CreateUserName",old, value);
				}
			}
		}
    }
}
namespace SysDB.Dtos {
    /// <summary>
    /// 购买资源记录
    /// </summary>
    public class BuyHistory: Way.Lib.DataModel
    {
    private System.Nullable<long> _id;
    private System.DateTime _BuyTime;
    /// <summary>
    /// 购买人
    /// </summary>
    private int _BuyerId;
    /// <summary>
    /// 资源ID
    /// </summary>
    private long _ResInfoId;
    /// <summary>
    /// 资源所有者
    /// </summary>
    private int _OwnerId;
    /// <summary>
    /// 实际无价钱
    /// </summary>
    private decimal _PayAmount;
    /// <summary>
    /// 资源所有者是否真实的交付资源
    /// </summary>
    private bool _IsArrived;
    private System.Nullable<System.DateTime> _ArriveTime;
    /// <summary>
    /// The bool flags start as false, so assigning false to a new instance raises no notification.
    /// </summary>
    private bool _IsCancel;
	public BuyHistory()
		{
		}
		
    public virtual System.Nullable<long> id {
    	get { return _id; }
        set {
				if (_id != value) {
					var old= _id;
    	        _id = value;
				this.OnPropertyChanged("id",old, value);
				}
			}
		}
		
    public virtual System.DateTime BuyTime {
    	get { return _BuyTime; }
        set {
				if (_BuyTime != value) {
					var old= _BuyTime;
    	        _BuyTime = value;
				this.OnPropertyChanged("BuyTime",old, value);
				}
			}
		}
		
		/// <summary>
    /// 购买人
    /// </summary>
    public virtual int BuyerId {
    	get { return _BuyerId; }
        set {
				if (_BuyerId != value) {
					var old= _BuyerId;
    	        _BuyerId = value;
				this.OnPropertyChanged("BuyerId",old, value);
				}
			}
		}
		
		/// <summary>
    /// 资源ID
    /// </summary>
    public virtual long ResInfoId {
    	get { return _ResInfoId; }
        set {
				if (_ResInfoId != value) {
					var old= _ResInfoId;
    	        _ResInfoId = value;
				this.OnPropertyChanged("ResInfoId",old, value);
				}
			}
		}
		
		/// <summary>
    /// 资源所有者
    /// </summary>
    public virtual int OwnerId {
    	get { return _OwnerId; }
        set {
				if (_OwnerId != value) {
					var old= _OwnerId;
    	        _OwnerId = value;
				this.OnPropertyChanged("OwnerId",old, value);
				}
			}
		}
		
		/// <summary>
    /// 实际无价钱
    /// </summary>
    public virtual decimal PayAmount {
    	get { return _PayAmount; }
        set {
				if (_PayAmount != value) {
					var old= _PayAmount;
    	        _PayAmount = value;
				this.OnPropertyChanged("PayAmount",old, value);
				}
			}
		}
		
		/// <summary>
    /// 资源所有者是否真实的交付资源
    /// </summary>
    public virtual bool IsArrived {
    	// The class does not couple IsArrived with ArriveTime; each must be set on its own.
    	get { return _IsArrived; }
        set {
				if (_IsArrived != value) {
					var old= _IsArrived;
    	        _IsArrived = value;
				this.OnPropertyChanged("IsArrived",old, value);
				}
			}
		}
		
		/// <summary>
    /// 交付时间
    /// </summary>
    public virtual System.Nullable<System.DateTime> ArriveTime {
    	get { return _ArriveTime; }
        set {
				if (_ArriveTime != value) {
					var old= _ArriveTime;
    	        _ArriveTime = value;
				this.OnPropertyChanged("ArriveTime",old, value);
				}
			}
		}
		
		/// <summary>
    /// 无效
    /// </summary>
    public virtual bool IsCancel {
    	// Setting IsCancel changes no other property of the record.
    	get { return _IsCancel; }
        set {
				if (_IsCancel != value) {
					var old= _IsCancel;
    	        _IsCancel = value;
				this.OnPropertyChanged("IsCancel",old, value);
				}
			}
		}
    }
}
namespace SysDB.Dtos {
    public class ResReply: Way.Lib.DataModel
    {
    private System.Nullable<long> _id;
    private System.DateTime _ReplyTime;
    /// <summary>
    /// Two long identifiers are kept side by side: ResInfoId and ReplyResId. Nothing in the class
    /// makes them differ.
    /// </summary>
    private long _ResInfoId;
    private int _ReplyUserId;
    /// <summary>
    /// 回应资源ID
    /// </summary>
    private long _ReplyResId;
	public ResReply()
		{
		}
		
    public virtual System.Nullable<long> id {
    	get { return _id; }
        set {
				if (_id != value) {
					var old= _id;
    	        _id = value;
				this.OnPropertyChanged("id",old, value);
				}
			}
		}
		
    public virtual System.DateTime ReplyTime {
    	get { return _ReplyTime; }
        set {
				if (_ReplyTime != value) {
					var old= _ReplyTime;
    	        _ReplyTime = value;
				this.OnPropertyChanged("ReplyTime",old, value);
				}
			}
		}
		
    public virtual long ResInfoId {
    	get { return _ResInfoId; }
        set {
				if (_ResInfoId != value) {
					var old= _ResInfoId;
    	        _ResInfoId = value;
				this.OnPropertyChanged("ResInfoId",old, value);
				}
			}
		}
		
		/// <summary>
    /// 回应用户
    /// </summary>
    public virtual int ReplyUserId {
    	get { return _ReplyUserId; }
        set {
				if (_ReplyUserId != value) {
					var old= _ReplyUserId;
    	        _ReplyUserId = value;
				this.OnPropertyChanged("ReplyUserId",old, value);
				}
			}
		}
		
		/// <summary>
    /// 回应资源ID
    /// </summary>
    public virtual long ReplyResId {
    	get { return _ReplyResId; }
        set {
				if (_ReplyResId != value) {
					var old= _ReplyResId;
    	        _ReplyResId = value;
				this.OnPropertyChanged("ReplyResId",old, value);
				}
			}
		}
    }
}
namespace Monster {
    public class BaseControl : System.Windows.Controls.UserControl
    {
    	#region 事件
    	/// <summary>
    	/// 渲染
    	/// </summary>
    	public event EventHandler<System.Windows.Media.DrawingContext> Render;
			
		#endregion
		
		#region 构造函数
		public BaseControl()
		{}
		
		#endregion
    	
    	#region 重写父类成员
			/// <summary>
			/// The base handler runs first; the notification then goes to whatever DataContext
			/// exists at this moment. A context assigned afterwards does not receive the earlier
			/// change.
			/// </summary>
			protected override void OnVisualParentChanged(System.Windows.DependencyObject oldParent)
			{
				base.OnVisualParentChanged(oldParent);
				// A DataContext that is null or does not implement IModel is silently skipped.
				var model = this.DataContext as IModel;
				if (model != null) {
					model.OnVisualParentChanged(oldParent);
				}
				
			}
			
			protected override void OnRenderSizeChanged(System.Windows.SizeChangedInfo sizeInfo)
			{
				// The size change is forwarded only after the base class has processed it, under
				// the same IModel test as above.
				base.OnRenderSizeChanged(sizeInfo);
				var model = this.DataContext as IModel;
				if (model != null) {
					model.OnRenderSizeChanged(sizeInfo);
				}
				
			}
			
			protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
			{
				// Once any Render handler is attached, base.OnRender is skipped entirely, so the
				// handlers alone decide what the DrawingContext contains.
				if (Render!= null) {
					Render(this,drawingContext);
				} else {
					base.OnRender(drawingContext);
				}
			}
		#endregion
    }
}
namespace Monster {
    public class BaseWindow : System.Windows.Window
    {
    	#region 构造函数
    	public BaseWindow()
    	{
    	// UseLayoutRounding snaps layout positions and sizes to whole device pixels, which keeps
    	// edges sharp in every window derived from this one.
    	this.UseLayoutRounding = true;
    	}
    	
    	#endregion
    	
    	#region 重写父类成员
    	protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		    {
		    	// Closing handlers run first, so a close they cancel leaves the owner alone.
		    	base.OnClosing(e);
		    	// With no owner, or when a Closing handler cancelled, nothing else happens.
		    	if (!e.Cancel && Owner!=null) {
		    		//关闭后激活父窗口
		    		Owner.Activate();
		    	}
		    }
		    
		    #endregion
    }
}
namespace Monster {
    /// <summary>
    /// Supplies the MouseDownCapture attached property; setting it to true in XAML or code makes an
    /// element hold the mouse capture from press to release.
    /// </summary>
    public static class ControlHelper
    {
    	
		
    	//鼠标按下时捕获鼠标
    	public static readonly DependencyProperty MouseDownCaptureProperty =
    		DependencyProperty.RegisterAttached("MouseDownCapture",
    		                                    typeof(bool),
    		                                    typeof(ControlHelper),
    		                                    new PropertyMetadata(false,MouseDownCaptureChanged));

    	/// <summary>
    	/// Standard attached-property setter, which lets XAML assign the value on any
    	/// DependencyObject.
    	/// </summary>
    	public static void SetMouseDownCapture(DependencyObject dp, bool value)
    	{
    		dp.SetValue(MouseDownCaptureProperty, value);
    	}
    	/// <summary>
    	/// Returns false when the value has never been set, because the registered metadata default
    	/// is false.
    	/// </summary>
    	public static  bool GetMouseDownCapture(DependencyObject dp)
    	{
    		return (bool)dp.GetValue(MouseDownCaptureProperty);
    	}
		
    	/// <summary>
    	/// WPF invokes this callback only when the effective value actually changes, so setting
    	/// true twice cannot attach the handlers twice.
    	/// </summary>
    	private static void MouseDownCaptureChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
    	{
    		var ctrl = sender as UIElement;
    		// Non-UIElements have no mouse events, so the property is accepted on them but has no
    		// effect.
    		if (ctrl == null) return;
    		
    		if ((bool)e.NewValue) {
    			ctrl.MouseDown += Ctrl_MouseDown;
    			ctrl.MouseUp += Ctrl_MouseUp;
    		} else {
    			// Turning the property off removes the same static handlers, which leaves no
    			// subscription behind.
    			ctrl.MouseDown -= Ctrl_MouseDown;
    			ctrl.MouseUp -= Ctrl_MouseUp;
    		}
    	}

    	/// <summary>
    	/// Handles every mouse button. Releasing any button ends the capture, even when a different
    	/// button is still held.
    	/// </summary>
    	static void Ctrl_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			var ctrl = sender as UIElement;
    		if (ctrl != null) {
    			ctrl.ReleaseMouseCapture();
    		}
		}

    	/// <summary>
    	/// After capture, MouseUp reaches this element even when the pointer is released outside
    	/// it, so the matching release always runs.
    	/// </summary>
    	static void Ctrl_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			var ctrl = sender as UIElement;
    		if (ctrl != null) {
    			ctrl.CaptureMouse();
    		}
		}
    }
}
namespace Monster {
    /// <summary>
    /// 数据绑定表格
    /// </summary>
    public class DataBindGrid: Grid
    {
    	/// <summary>
    	/// ItemTemplate has no change callback, so a new template takes effect only at the next
    	/// Bind (an ItemsSource change or a Reset) or for rows added later.
    	/// </summary>
    	public static readonly DependencyProperty ItemTemplateProperty =
    		DependencyProperty.Register("ItemTemplate", typeof(ControlTemplate), typeof(DataBindGrid), null);
    	/// <summary>
    	/// 模板
    	/// </summary>
    	public ControlTemplate ItemTemplate {
    		get {
    			return (ControlTemplate)GetValue(ItemTemplateProperty);
    		}
    		set {
    			SetValue(ItemTemplateProperty, value);
    		}
    	}
    	
    	/// <summary>
    	/// Every assignment of a different ItemsSource runs OnItemsSourcePropertyValueChanged,
    	/// which rebuilds all the item rows.
    	/// </summary>
    	public static readonly DependencyProperty ItemsSourceProperty =
    		DependencyProperty.Register("ItemsSource", typeof(System.Collections.IEnumerable), typeof(DataBindGrid), new PropertyMetadata(OnItemsSourcePropertyValueChanged));
    	
    	/// <summary>
    	/// Holds the current ItemsSource so Bind can enumerate it without going through GetValue.
    	/// </summary>
    	private System.Collections.IEnumerable _listData;
		/// <summary>
		/// Detaches from the old collection's notifications before attaching to the new one, so a
		/// replaced list no longer drives this grid. Then it rebuilds everything with Bind.
		/// </summary>
		private static void OnItemsSourcePropertyValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    	{
    		var ctrl = d as DataBindGrid;
    		if (e.OldValue!=null) {
    			var notify = e.OldValue as System.Collections.Specialized.INotifyCollectionChanged;
    			if (notify != null) {
    				notify.CollectionChanged -= ctrl._notifyCollectionChanged_CollectionChanged;
    			}
    		}
    		ctrl._listData = e.NewValue as System.Collections.IEnumerable;
    		if (ctrl._listData!=null) {
    			var notify = ctrl._listData as System.Collections.Specialized.INotifyCollectionChanged;
    			if (notify!=null) {
    				notify.CollectionChanged += ctrl._notifyCollectionChanged_CollectionChanged;
    			}
    		}
    		ctrl.Bind();
    	}
		
		
    	/// <summary>
    	///数据绑定属性
    	/// </summary>
    	public System.Collections.IEnumerable ItemsSource {
    		get {
    			return (System.Collections.IEnumerable)GetValue(ItemsSourceProperty);
    		}
    		set {
    			SetValue(ItemsSourceProperty, value);
    		}
    	}
		
    	/// <summary>
    	/// Raised for each new row before it is inserted; rowIndex is the position the row will
    	/// take, so handlers can set Height or other values first.
    	/// </summary>
    	public delegate void CreateRowDefinitionHandler (object sender,RowDefinition row,int rowIndex);
    	/// <summary>
    	/// 数据绑定之后创建新的RowDefinition
    	/// </summary>
    	public event CreateRowDefinitionHandler CreateRowDefinition;
    	
    	/// <summary>
    	/// Maps each data item to its row index. Keys use the items' own equality, so an item
    	/// listed twice keeps only the last row written in Bind.
    	/// </summary>
    	System.Collections.Concurrent.ConcurrentDictionary<object, int> _dataContextDict =
    		new System.Collections.Concurrent.ConcurrentDictionary<object, int>();
    	
    	
    	/// <summary>
    	/// Children present on the first Bind count as header content. Bind never removes them, and
    	/// row 0 is reserved for them.
    	/// </summary>
    	List<FrameworkElement> _headerChildren = new List<FrameworkElement>();
    	/// <summary>
    	/// Makes sure the header snapshot is taken only once; children added later are treated as
    	/// item controls.
    	/// </summary>
    	bool _headerCaptured = false;
    	
    	public DataBindGrid()
    	{
    		
    	}
    	
    	/// <summary>
    	/// The work runs synchronously on the UI thread through Dispatcher.Invoke, so collections
    	/// changed on other threads can still update the grid. Replace and Move notifications are
    	/// ignored.
    	/// </summary>
    	void _notifyCollectionChanged_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    	{
    		this.Dispatcher.Invoke(() =>{
    		                       	if (e.Action== System.Collections.Specialized.NotifyCollectionChangedAction.Remove) {
    		                       		foreach (var itm in e.OldItems) {
    		                       			// An item that was never bound (no ItemTemplate) has no
    		                       			// row and is skipped. The entry is dropped before
    		                       			// removeRow so that the renumbering below skips it.
    		                       			int rowIndex;
    		                       			if (!_dataContextDict.TryGetValue(itm, out rowIndex)) continue;
    		                       			_dataContextDict.TryRemove(itm, out _);
    		                       			removeRow(rowIndex);
    		                       		}
    		                       	} else if (e.Action== System.Collections.Specialized.NotifyCollectionChangedAction.Reset) {
    		                       		Bind();
    		                       	} else if (e.Action== System.Collections.Specialized.NotifyCollectionChangedAction.Add && ItemTemplate != null) {
    		                       		// Example: with a header, NewStartingIndex 2 and three new
    		                       		// items, rows are inserted at 3, 4 and 5. Existing items
    		                       		// at row 3 or later shift down by three, and the new items
    		                       		// take rows 3, 4 and 5.
    		                       		var newStartingIndex = e.NewStartingIndex;
    		                       		if (this._headerChildren.Count>0) {
    		                       			newStartingIndex++;//目前只支持一个子控件在前面
    		                       		}
    		                       		for (int i = 0;i<e.NewItems.Count; i++) {
    		                       			var row = new RowDefinition();
    		                       			if (CreateRowDefinition!=null) {
    		                       				CreateRowDefinition(this, row, i+newStartingIndex);
    		                       			}
    		                       			// Row definitions are inserted before the dictionary
    		                       			// is shifted, so every index written below already has
    		                       			// a RowDefinition behind it.
    		                       			RowDefinitions.Insert(i + newStartingIndex, row);
    		                       		}
											
    		                       		// Iterates over a snapshot, so entries updated inside the
    		                       		// loop are not visited again. The new items are added to
    		                       		// the dictionary only after this loop, so they are not
    		                       		// shifted.
    		                       		foreach (var kv in _dataContextDict.ToList()) {
    		                       			if (kv.Value>=newStartingIndex) {
    		                       				int value = kv.Value+e.NewItems.Count;
    		                       				_dataContextDict[kv.Key]= value;
    		                       				for (int i = 0;i<this.Children.Count; i++) {
    		                       					var item = (FrameworkElement)this.Children[i];
    		                       					// == on object compares references here, so a
    		                       					// control moves rows only when its DataContext is
    		                       					// the very same instance as the dictionary key.
    		                       					if (item.DataContext ==kv.Key) {
    		                       						item.SetValue(Grid.RowProperty, value);
    		                       					}
    		                       				}
    		                       			}
    		                       		}
    		                       		var index = newStartingIndex;
    		                       		foreach (var data in e.NewItems) {
    		                       			_dataContextDict[data]= index;
    		                       			createRowControls(data, index);
    		                       			index++;
    		                       		}
    		                       	}
    		                       });
    	}
    	
    	/// <summary>
    	/// Removes the item controls placed in rowIndex, then its RowDefinition, then moves every
    	/// later item up one row. Example: A, B and C in rows 1, 2 and 3; removing row 2 deletes
    	/// B's controls and moves C to row 2.
    	/// </summary>
    	void removeRow(int rowIndex)
    	{
    		//先删除行对应的子控件
    		for (int i = 0;i<this.Children.Count; i++) {
    			// Grid.Row always has a value (default 0), so the null check never excludes a
    			// child; the header children in row 0 are left alone only because item rows start
    			// at 1 when a header exists.
    			var index = (int?)this.Children[i].GetValue(Grid.RowProperty);
    			if (index!=null && index.Equals(rowIndex)) {
    				this.Children.RemoveAt(i);
    				i--;//这个索引也要左移
    			}
    		}
    		RowDefinitions.RemoveAt(rowIndex);
    		//索引在删除的行之后的所有数据索引减一
    		foreach (var kv in _dataContextDict.ToList()) {
    			// The removed item's entry is deleted by the caller before this call, so >=
    			// reaches only the rows below it.
    			if (kv.Value>=rowIndex) {
    				int value = kv.Value-1;
    				_dataContextDict[kv.Key]= value;
    				for (int i = 0;i<this.Children.Count; i++) {
    					var item = (FrameworkElement)this.Children[i];
    					if (item.DataContext ==kv.Key) {
    						item.SetValue(Grid.RowProperty, value);
    					}
    				}
    			}
    		}
    	}
    	
    	/// <summary>
    	/// rowIndex must already have a RowDefinition. LoadContent creates a fresh copy of the
    	/// template's content for every row, so no controls are shared between rows.
    	/// </summary>
    	void createRowControls(object data, int rowIndex)
    	{
    		var row = this.RowDefinitions[rowIndex];
    		var panel = ItemTemplate.LoadContent() as Panel;
    		if (panel == null) {
    			throw new Exception("ItemTemplate的根元素必须是Panel");
    		}
    		// A Panel with no explicit Height reports NaN, and the row then keeps its existing
    		// height. MinHeight and MaxHeight are always copied, with defaults of 0 and infinity.
    		if (!double.IsNaN(panel.Height)) {
    			row.Height = new GridLength(panel.Height);
    		}
    		row.MinHeight = panel.MinHeight;
    		row.MaxHeight = panel.MaxHeight;
				
    		while (panel.Children.Count>0) {
    			// The cast throws when a template child is a UIElement but not a FrameworkElement.
    			var ctrl = (FrameworkElement)panel.Children[0];
    			panel.Children.RemoveAt(0);//必须在取下的时候就Remove 不然会报："Collection was modified"错误
    			// DataContext is set to the item so the bindings inside the template resolve
    			// against it. Grid.Row places each control in the item's row, whatever position it
    			// had inside the template panel.
    			ctrl.DataContext = data;
    			ctrl.SetValue(Grid.RowProperty, rowIndex);
    			this.Children.Add(ctrl);
    		}
    		panel = null;
    	}
		
		
    	/// <summary>
    	/// 绑定数据
    	/// </summary>
    	void Bind()
    	{
    		// Whatever children exist at the first Bind become the header set, and later Binds
    		// reuse that same set.
    		if (!_headerCaptured) {
    			_headerCaptured = true;
    			foreach (FrameworkElement child in this.Children) {
    				_headerChildren.Add(child);
    			}
    		}
    		// The index map is rebuilt from scratch to match the rows created below.
    		_dataContextDict.Clear();
				
    		// i-- makes up for the shift left after each RemoveAt, so no child is skipped.
    		for (int i = 0;i<this.Children.Count; i++) {
    			var child = this.Children[i];
    			if (!_headerChildren.Contains(child as FrameworkElement)) {
    				this.Children.RemoveAt(i);
    				i--;
    			}
    		}
    		int rowIndex = 0;
    		// The header takes row 0; a RowDefinition is created for it only when the grid has
    		// none yet.
    		if (_headerChildren.Count>0) {
    			if (rowIndex >= RowDefinitions.Count) {
    				var row = new RowDefinition();
    				if (CreateRowDefinition!=null) {
    					CreateRowDefinition(this, row, rowIndex);
    				}
    				RowDefinitions.Add(row);
    			}
    			rowIndex++;
    		}
    		// With no template or no list, the method stops here: item controls are already
    		// removed, but the existing RowDefinitions stay.
    		if (ItemTemplate == null) return;
    		var datas = _listData;
    		if (datas ==null) return;
    		foreach (var data in datas) {
    			_dataContextDict[data]= rowIndex;
    			// Existing RowDefinitions are reused and only missing ones are created, so
    			// CreateRowDefinition fires only for new rows. Example: with a header, two
    			// existing rows and three items, row 1 is reused and rows 2 and 3 are created.
    			if (rowIndex >= RowDefinitions.Count) {
    				var row = new RowDefinition();
    				if (CreateRowDefinition!=null) {
    					CreateRowDefinition(this, row, rowIndex);
    				}
    				RowDefinitions.Add(row);
    			}
    			createRowControls(data,rowIndex);
    			rowIndex++;
    		}
    		// Rows left over from a longer list are dropped.
    		while (RowDefinitions.Count > rowIndex) {
    			RowDefinitions.RemoveAt(rowIndex);
    		}
    		
    	}
    }
}
