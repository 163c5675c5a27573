using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Java.Interop;
using Android.Graphics;
using Android.Media;
using DalriNo;

namespace DalriNo
{
	/// <summary>
	/// Holds the app's resource IDs, grouped by resource type. Each ID packs three fields into one
	/// 32-bit value: package in the top byte, type in the next byte, and entry index in the low 16
	/// bits. For example, Animation.enter_from_left is 2130771968, which is 0x7F010000: package
	/// 0x7F, type 0x01, entry 0.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.1.0.5")]
	public class Resource
	{
		/// <summary>
		/// Any first use of Resource pushes the app's IDs into the linked libraries before code
		/// reads them. Without this, a library could look up its own placeholder IDs and not find
		/// the views, layouts or strings merged into this app.
		/// </summary>
		static Resource()
		{
			// ResourceIdManager runs the copy in UpdateIdValues once per process. Every nested
			// class makes the same call, so the order in which classes are first touched does not
			// matter.
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		/// <summary>
		/// Overwrites each library's resource fields with this app's IDs for the same names. After
		/// resource merging, a library's view, layout and string IDs are the app's own. Library
		/// code that reads fields such as Com.Syncfusion.Charts.Resource.Layout.chart_layout then
		/// inflates the right resource. Every name assigned here must also exist as a constant in
		/// this class, or the build fails. Removing a line leaves that library with a stale ID for
		/// that resource.
		/// </summary>
		public static void UpdateIdValues()
		{
			// The FlatUI attribute IDs must match the values inside Styleable.FlatUI. The library
			// resolves its custom XML attributes through both the attribute IDs and that array.
			global::FlatUI.Resource.Attribute.backgroundColor = global::DalriNo.Resource.Attribute.backgroundColor;
			global::FlatUI.Resource.Attribute.cornerRadius = global::DalriNo.Resource.Attribute.cornerRadius;
			global::FlatUI.Resource.Attribute.customBackgroundColor = global::DalriNo.Resource.Attribute.customBackgroundColor;
			global::FlatUI.Resource.Attribute.fieldStyle = global::DalriNo.Resource.Attribute.fieldStyle;
			global::FlatUI.Resource.Attribute.fontFamily = global::DalriNo.Resource.Attribute.fontFamily;
			global::FlatUI.Resource.Attribute.fontWeight = global::DalriNo.Resource.Attribute.fontWeight;
			global::FlatUI.Resource.Attribute.isFullFlat = global::DalriNo.Resource.Attribute.isFullFlat;
			global::FlatUI.Resource.Attribute.size = global::DalriNo.Resource.Attribute.size;
			global::FlatUI.Resource.Attribute.textAppearance = global::DalriNo.Resource.Attribute.textAppearance;
			global::FlatUI.Resource.Attribute.textColor = global::DalriNo.Resource.Attribute.textColor;
			global::FlatUI.Resource.Attribute.textPadding = global::DalriNo.Resource.Attribute.textPadding;
			global::FlatUI.Resource.Attribute.theme = global::DalriNo.Resource.Attribute.theme;
			// The font-family and weight names are enum values that FlatUI reads from layout
			// attributes. Their IDs are shared with the app's Id table.
			global::FlatUI.Resource.Id.Comfortaa = global::DalriNo.Resource.Id.Comfortaa;
			global::FlatUI.Resource.Id.DroidSans = global::DalriNo.Resource.Id.DroidSans;
			global::FlatUI.Resource.Id.OpenSans = global::DalriNo.Resource.Id.OpenSans;
			global::FlatUI.Resource.Id.Roboto = global::DalriNo.Resource.Id.Roboto;
			global::FlatUI.Resource.Id.bold = global::DalriNo.Resource.Id.bold;
			global::FlatUI.Resource.Id.box = global::DalriNo.Resource.Id.box;
			global::FlatUI.Resource.Id.dark = global::DalriNo.Resource.Id.dark;
			global::FlatUI.Resource.Id.darker = global::DalriNo.Resource.Id.darker;
			global::FlatUI.Resource.Id.extrabold = global::DalriNo.Resource.Id.extrabold;
			global::FlatUI.Resource.Id.extralight = global::DalriNo.Resource.Id.extralight;
			global::FlatUI.Resource.Id.flat = global::DalriNo.Resource.Id.flat;
			global::FlatUI.Resource.Id.light = global::DalriNo.Resource.Id.light;
			global::FlatUI.Resource.Id.main = global::DalriNo.Resource.Id.main;
			global::FlatUI.Resource.Id.none = global::DalriNo.Resource.Id.none;
			global::FlatUI.Resource.Id.regular = global::DalriNo.Resource.Id.regular;
			global::FlatUI.Resource.Id.transparent = global::DalriNo.Resource.Id.transparent;
			// Several libraries point at the same library_name string ID, 2131165186. A name
			// shared by several libraries becomes one merged resource, and each library gets the
			// single app-side ID.
			global::FlatUI.Resource.String.library_name = global::DalriNo.Resource.String.library_name;
			// Replaces the whole attribute array reference, not just its elements. FlatUI then
			// indexes this app's array with its FlatUI_* indexes, so both the order of the array
			// and the index values must stay in step.
			global::FlatUI.Resource.Styleable.FlatUI = global::DalriNo.Resource.Styleable.FlatUI;
			global::FlatUI.Resource.Styleable.FlatUI_backgroundColor = global::DalriNo.Resource.Styleable.FlatUI_backgroundColor;
			global::FlatUI.Resource.Styleable.FlatUI_cornerRadius = global::DalriNo.Resource.Styleable.FlatUI_cornerRadius;
			global::FlatUI.Resource.Styleable.FlatUI_customBackgroundColor = global::DalriNo.Resource.Styleable.FlatUI_customBackgroundColor;
			global::FlatUI.Resource.Styleable.FlatUI_fieldStyle = global::DalriNo.Resource.Styleable.FlatUI_fieldStyle;
			global::FlatUI.Resource.Styleable.FlatUI_fontFamily = global::DalriNo.Resource.Styleable.FlatUI_fontFamily;
			global::FlatUI.Resource.Styleable.FlatUI_fontWeight = global::DalriNo.Resource.Styleable.FlatUI_fontWeight;
			global::FlatUI.Resource.Styleable.FlatUI_isFullFlat = global::DalriNo.Resource.Styleable.FlatUI_isFullFlat;
			global::FlatUI.Resource.Styleable.FlatUI_size = global::DalriNo.Resource.Styleable.FlatUI_size;
			global::FlatUI.Resource.Styleable.FlatUI_textAppearance = global::DalriNo.Resource.Styleable.FlatUI_textAppearance;
			global::FlatUI.Resource.Styleable.FlatUI_textColor = global::DalriNo.Resource.Styleable.FlatUI_textColor;
			global::FlatUI.Resource.Styleable.FlatUI_textPadding = global::DalriNo.Resource.Styleable.FlatUI_textPadding;
			global::FlatUI.Resource.Styleable.FlatUI_theme = global::DalriNo.Resource.Styleable.FlatUI_theme;
			// The data, grid and numeric text box libraries take only library_name from this
			// table.
			global::Syncfusion.Data.Resource.String.library_name = global::DalriNo.Resource.String.library_name;
			// The chart library's animations, view IDs, layouts and label strings all come from
			// the app table. Chart layouts inflated by the library look up child views by these
			// IDs.
			global::Com.Syncfusion.Charts.Resource.Animation.Fadein = global::DalriNo.Resource.Animation.Fadein;
			global::Com.Syncfusion.Charts.Resource.Animation.Fadeout = global::DalriNo.Resource.Animation.Fadeout;
			global::Com.Syncfusion.Charts.Resource.Animation.Scale_in = global::DalriNo.Resource.Animation.Scale_in;
			global::Com.Syncfusion.Charts.Resource.Animation.Scale_out = global::DalriNo.Resource.Animation.Scale_out;
			global::Com.Syncfusion.Charts.Resource.Id.axisLayout = global::DalriNo.Resource.Id.axisLayout;
			global::Com.Syncfusion.Charts.Resource.Id.bottom_labels = global::DalriNo.Resource.Id.bottom_labels;
			global::Com.Syncfusion.Charts.Resource.Id.chartBehaviorLayout = global::DalriNo.Resource.Id.chartBehaviorLayout;
			global::Com.Syncfusion.Charts.Resource.Id.content = global::DalriNo.Resource.Id.content;
			global::Com.Syncfusion.Charts.Resource.Id.dataMarkerLayout = global::DalriNo.Resource.Id.dataMarkerLayout;
			global::Com.Syncfusion.Charts.Resource.Id.gridLineLayout = global::DalriNo.Resource.Id.gridLineLayout;
			global::Com.Syncfusion.Charts.Resource.Id.gridLinesLayout = global::DalriNo.Resource.Id.gridLinesLayout;
			global::Com.Syncfusion.Charts.Resource.Id.iconView = global::DalriNo.Resource.Id.iconView;
			global::Com.Syncfusion.Charts.Resource.Id.label = global::DalriNo.Resource.Id.label;
			global::Com.Syncfusion.Charts.Resource.Id.legendHeader = global::DalriNo.Resource.Id.legendHeader;
			global::Com.Syncfusion.Charts.Resource.Id.legendItemsLayout = global::DalriNo.Resource.Id.legendItemsLayout;
			global::Com.Syncfusion.Charts.Resource.Id.legendLayout = global::DalriNo.Resource.Id.legendLayout;
			global::Com.Syncfusion.Charts.Resource.Id.legendScrollView = global::DalriNo.Resource.Id.legendScrollView;
			global::Com.Syncfusion.Charts.Resource.Id.legendViewGroup = global::DalriNo.Resource.Id.legendViewGroup;
			global::Com.Syncfusion.Charts.Resource.Id.rootLayout = global::DalriNo.Resource.Id.rootLayout;
			global::Com.Syncfusion.Charts.Resource.Id.seriesLayout = global::DalriNo.Resource.Id.seriesLayout;
			global::Com.Syncfusion.Charts.Resource.Id.stripLinesLayout = global::DalriNo.Resource.Id.stripLinesLayout;
			global::Com.Syncfusion.Charts.Resource.Id.technicalIndicatorLayout = global::DalriNo.Resource.Id.technicalIndicatorLayout;
			global::Com.Syncfusion.Charts.Resource.Id.thumbLayout = global::DalriNo.Resource.Id.thumbLayout;
			global::Com.Syncfusion.Charts.Resource.Id.titleLayout = global::DalriNo.Resource.Id.titleLayout;
			global::Com.Syncfusion.Charts.Resource.Id.top_labels = global::DalriNo.Resource.Id.top_labels;
			global::Com.Syncfusion.Charts.Resource.Layout.chart_layout = global::DalriNo.Resource.Layout.chart_layout;
			global::Com.Syncfusion.Charts.Resource.Layout.chart_legend = global::DalriNo.Resource.Layout.chart_legend;
			global::Com.Syncfusion.Charts.Resource.Layout.chart_legend_item = global::DalriNo.Resource.Layout.chart_legend_item;
			global::Com.Syncfusion.Charts.Resource.Layout.range_navigator_layout = global::DalriNo.Resource.Layout.range_navigator_layout;
			// q/quarter and w/week are short and long label strings used by the chart library.
			global::Com.Syncfusion.Charts.Resource.String.q = global::DalriNo.Resource.String.q;
			global::Com.Syncfusion.Charts.Resource.String.quarter = global::DalriNo.Resource.String.quarter;
			global::Com.Syncfusion.Charts.Resource.String.sfchart_close_label = global::DalriNo.Resource.String.sfchart_close_label;
			global::Com.Syncfusion.Charts.Resource.String.sfchart_high_label = global::DalriNo.Resource.String.sfchart_high_label;
			global::Com.Syncfusion.Charts.Resource.String.sfchart_low_label = global::DalriNo.Resource.String.sfchart_low_label;
			global::Com.Syncfusion.Charts.Resource.String.sfchart_open_label = global::DalriNo.Resource.String.sfchart_open_label;
			global::Com.Syncfusion.Charts.Resource.String.w = global::DalriNo.Resource.String.w;
			global::Com.Syncfusion.Charts.Resource.String.week = global::DalriNo.Resource.String.week;
			// The data grid's sort, drag, group and paging icons resolve to the app's drawable
			// entries with the same names.
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.Ascending = global::DalriNo.Resource.Drawable.Ascending;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.Descending = global::DalriNo.Resource.Drawable.Descending;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.DragDown = global::DalriNo.Resource.Drawable.DragDown;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.DragUp = global::DalriNo.Resource.Drawable.DragUp;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.error2 = global::DalriNo.Resource.Drawable.error2;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.FirstPageIcon = global::DalriNo.Resource.Drawable.FirstPageIcon;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.GroupCollapse = global::DalriNo.Resource.Drawable.GroupCollapse;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.GroupExpander = global::DalriNo.Resource.Drawable.GroupExpander;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.LastPageIcon = global::DalriNo.Resource.Drawable.LastPageIcon;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.NextPageIcon = global::DalriNo.Resource.Drawable.NextPageIcon;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.PrevPageIcon = global::DalriNo.Resource.Drawable.PrevPageIcon;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.Sort = global::DalriNo.Resource.Drawable.Sort;
			global::Syncfusion.SfDataGrid.Android.Resource.Drawable.SortDescending = global::DalriNo.Resource.Drawable.SortDescending;
			// The data grid inflates ScrollViewer by this layout ID.
			global::Syncfusion.SfDataGrid.Android.Resource.Layout.ScrollViewer = global::DalriNo.Resource.Layout.ScrollViewer;
			global::Syncfusion.SfDataGrid.Android.Resource.String.library_name = global::DalriNo.Resource.String.library_name;
			global::Com.Syncfusion.Numerictextbox.Resource.String.library_name = global::DalriNo.Resource.String.library_name;
		}

		/// <summary>
		/// Animation resources, type byte 0x01. IDs run from 0x7F010000 upward: enter_from_left is
		/// entry 0, and zoomin is entry 8 at 2130771976.
		/// </summary>
		public class Animation
		{
			
			public const int enter_from_left = 2130771968;
			
			public const int enter_from_right = 2130771969;
			
			public const int exit_from_left = 2130771970;
			
			public const int exit_from_right = 2130771971;
			
			public const int Fadein = 2130771972;
			
			public const int Fadeout = 2130771973;
			
			public const int Scale_in = 2130771974;
			
			public const int Scale_out = 2130771975;
			
			public const int zoomin = 2130771976;
			
			/// <summary>
			/// The first touch of this class triggers the same one-time ID copy as Resource itself.
			/// </summary>
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor means the class only holds constants and cannot be
			/// instantiated.
			/// </summary>
			private Animation()
			{
			}
		}
		
		/// <summary>
		/// Attribute resources, type byte 0x02, starting at 0x7F020000 = 2130837504. The twelve
		/// values here also appear, in the same order, in Styleable.FlatUI.
		/// </summary>
		public class Attribute
		{
			
			/// <summary>
			/// Entry 0 of the attribute type. Styleable.FlatUI_backgroundColor = 0 selects this
			/// value from the FlatUI array.
			/// </summary>
			public const int backgroundColor = 2130837504;
			
			public const int cornerRadius = 2130837505;
			
			public const int customBackgroundColor = 2130837506;
			
			public const int fieldStyle = 2130837507;
			
			public const int fontFamily = 2130837508;
			
			public const int fontWeight = 2130837509;
			
			public const int isFullFlat = 2130837510;
			
			public const int size = 2130837511;
			
			public const int textAppearance = 2130837512;
			
			public const int textColor = 2130837513;
			
			public const int textPadding = 2130837514;
			
			/// <summary>
			/// The last attribute: 2130837515 = 0x7F02000B, entry 11. This matches FlatUI_theme =
			/// 11.
			/// </summary>
			public const int theme = 2130837515;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		/// <summary>
		/// Color resources, type byte 0x03. The single entry 0 is 0x7F030000 = 2130903040.
		/// </summary>
		public class Color
		{
			
			public const int custom_theme_color = 2130903040;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		/// <summary>
		/// Drawable resources, type byte 0x04, starting at 0x7F040000 = 2130968576. Constants are
		/// listed by name, not by value. Edit_p is 2130968598 but sits after editextrounded
		/// (2130968599) and editr (2130968600), so the listing order says nothing about entry
		/// order.
		/// </summary>
		public class Drawable
		{
			
			public const int Add = 2130968576;
			
			public const int AddIcon = 2130968577;
			
			public const int AddStrIcon = 2130968578;
			
			public const int ArrowDIcon = 2130968579;
			
			public const int ArrowLIcon = 2130968580;
			
			public const int ArrowRIcon = 2130968581;
			
			/// <summary>
			/// The data grid library reads Ascending, Descending, DragDown, DragUp, error2, the
			/// page icons, GroupCollapse, GroupExpander, Sort and SortDescending through
			/// UpdateIdValues.
			/// </summary>
			public const int Ascending = 2130968582;
			
			public const int BL = 2130968583;
			
			public const int BLight = 2130968584;
			
			public const int CalendarIcon = 2130968585;
			
			/// <summary>
			/// Names ending in _p pair with the name without the suffix. Each pair takes adjacent
			/// entries, as in CalendarIcon 2130968585 and CalendarIcon_p 2130968586.
			/// </summary>
			public const int CalendarIcon_p = 2130968586;
			
			public const int CClose = 2130968587;
			
			public const int CloseButton = 2130968588;
			
			public const int CloseButton_p = 2130968589;
			
			public const int CSave = 2130968590;
			
			public const int DarkBlue = 2130968591;
			
			public const int Del = 2130968592;
			
			public const int Del_p = 2130968593;
			
			public const int Descending = 2130968594;
			
			public const int DragDown = 2130968595;
			
			public const int DragUp = 2130968596;
			
			public const int Edit = 2130968597;
			
			public const int editextrounded = 2130968599;
			
			public const int editr = 2130968600;
			
			public const int Edit_p = 2130968598;
			
			public const int EnergyReportIcon = 2130968601;
			
			public const int EnergyReportIcon_p = 2130968602;
			
			/// <summary>
			/// This drawable shares the namespace's name, but the two are unrelated. Inside
			/// Resource.Drawable the name refers to this constant.
			/// </summary>
			public const int DalriNo = 2130968603;
			
			public const int DalriNoTitle = 2130968604;
			
			public const int error2 = 2130968605;
			
			public const int ExpressIcon = 2130968606;
			
			public const int ExpressIcon_p = 2130968607;
			
			public const int FilterIcon = 2130968608;
			
			public const int FilterIcon_p = 2130968609;
			
			public const int FirstPageIcon = 2130968610;
			
			public const int GL = 2130968611;
			
			public const int GLight = 2130968612;
			
			public const int Go = 2130968613;
			
			public const int Go_p = 2130968614;
			
			public const int GroupCollapse = 2130968615;
			
			public const int GroupConfigIcon = 2130968616;
			
			public const int GroupConfigIcon_p = 2130968617;
			
			public const int GroupExpander = 2130968618;
			
			public const int Icon = 2130968619;
			
			public const int Info = 2130968620;
			
			public const int Info_p = 2130968621;
			
			public const int IntelligentDiagnosticsIcon = 2130968622;
			
			public const int InverterReportIcon = 2130968623;
			
			public const int InverterReportIcon_p = 2130968624;
			
			public const int LastPageIcon = 2130968625;
			
			public const int LightBack = 2130968626;
			
			public const int ListItemBack = 2130968627;
			
			public const int Loading = 2130968628;
			
			public const int loginback2 = 2130968629;
			
			public const int LoginBackGround = 2130968630;
			
			public const int LoginBanner = 2130968631;
			
			public const int LoginButton = 2130968632;
			
			public const int LoginButton_p = 2130968633;
			
			public const int LoginTitle = 2130968634;
			
			public const int LogOutIcon = 2130968635;
			
			public const int LogOutIcon_p = 2130968636;
			
			public const int MainBackGround = 2130968637;
			
			public const int MainButton1Icon = 2130968638;
			
			public const int MainButton1Icon_p = 2130968639;
			
			public const int MainButton2Icon = 2130968640;
			
			public const int MainButton2Icon_p = 2130968641;
			
			public const int MainButton3Icon = 2130968642;
			
			public const int MainButton3Icon_p = 2130968643;
			
			public const int MainButton4Icon = 2130968644;
			
			public const int MainButton4Icon_p = 2130968645;
			
			public const int NextPageIcon = 2130968646;
			
			public const int OperationStateBIcon = 2130968647;
			
			public const int OperationStateBK = 2130968648;
			
			public const int OperationStateIcon = 2130968649;
			
			public const int OperationStateIcon_p = 2130968650;
			
			public const int OperationStateRIcon = 2130968651;
			
			public const int OperationStateYIcon = 2130968652;
			
			public const int placeholder = 2130968653;
			
			public const int PowerStationEventLogIcon = 2130968654;
			
			public const int PowerStationEventLogIcon_p = 2130968655;
			
			public const int PowerStationListIcon = 2130968656;
			
			public const int PowerStationListIcon_p = 2130968657;
			
			public const int Previous = 2130968658;
			
			public const int Previous_p = 2130968659;
			
			public const int PrevPageIcon = 2130968660;
			
			public const int PSL_Go = 2130968661;
			
			public const int PSL_Go_p = 2130968662;
			
			public const int PSL_Original = 2130968663;
			
			public const int PSL_Original_p = 2130968664;
			
			public const int PSL_Sort = 2130968665;
			
			public const int PSL_Sort_p = 2130968666;
			
			public const int PSSample = 2130968667;
			
			public const int RealTimeDataIcon = 2130968668;
			
			public const int RealTimeDataIcon_p = 2130968669;
			
			public const int Refresh = 2130968670;
			
			public const int RevenueReportIcon = 2130968671;
			
			public const int RevenueReportIcon_p = 2130968672;
			
			public const int RoundImageView = 2130968673;
			
			public const int Save = 2130968674;
			
			public const int Sbutton = 2130968675;
			
			public const int SearchButton = 2130968676;
			
			public const int SearchButton_p = 2130968677;
			
			public const int SearchIcon = 2130968678;
			
			public const int Sort = 2130968679;
			
			public const int SortDescending = 2130968680;
			
			public const int SpinnerBack = 2130968681;
			
			public const int Star = 2130968682;
			
			public const int SystemConfigIcon = 2130968683;
			
			public const int SystemConfigIcon_p = 2130968684;
			
			public const int YearCompareReportIcon = 2130968685;
			
			public const int YearCompareReportIcon_p = 2130968686;
			
			/// <summary>
			/// The first touch of this class triggers the same one-time ID copy as Resource itself.
			/// </summary>
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor means the class only holds constants and cannot be
			/// instantiated.
			/// </summary>
			private Drawable()
			{
			}
		}
		
		/// <summary>
		/// View ID resources, type byte 0x05, starting at 0x7F050000 = 2131034112. App layout IDs
		/// fill the lower entries. Library view IDs and the FlatUI enum names sit at the top, from
		/// 2131034822 upward. For example, axisLayout is 2131034822 - 2131034112 = entry 710
		/// (0x02C6).
		/// </summary>
		public class Id
		{
			
			/// <summary>
			/// The chart library finds this view by ID after UpdateIdValues copies the value into
			/// Com.Syncfusion.Charts.Resource.Id.
			/// </summary>
			public const int axisLayout = 2131034822;
			
			/// <summary>
			/// bold, box, dark, darker, extrabold, extralight, flat, light, main, none, regular and
			/// transparent are FlatUI enum values. They are copied into FlatUI.Resource.Id.
			/// </summary>
			public const int bold = 2131034823;
			
			public const int bottom_labels = 2131034824;
			
			public const int box = 2131034825;
			
			/// <summary>
			/// The CalendarDialogFragmentLayout_* IDs begin at entry 0 of the Id type, 2131034112.
			/// </summary>
			public const int CalendarDialogFragmentLayout_CloseBar = 2131034112;
			
			public const int CalendarDialogFragmentLayout_CloseButton = 2131034113;
			
			public const int CalendarDialogFragmentLayout_InputBar = 2131034114;
			
			public const int CalendarDialogFragmentLayout_RadioButton1 = 2131034115;
			
			public const int CalendarDialogFragmentLayout_RadioButton2 = 2131034116;
			
			public const int CalendarDialogFragmentLayout_RadioButton3 = 2131034117;
			
			public const int CalendarDialogFragmentLayout_RadioButton4 = 2131034118;
			
			public const int CalendarDialogFragmentLayout_RadioGroup1 = 2131034119;
			
			public const int CalendarDialogFragmentLayout_RelativeLayout1 = 2131034120;
			
			public const int CalendarDialogFragmentLayout_RootView = 2131034121;
			
			public const int chartBehaviorLayout = 2131034826;
			
			/// <summary>
			/// Comfortaa, DroidSans, OpenSans and Roboto are font names that FlatUI reads from this
			/// table.
			/// </summary>
			public const int Comfortaa = 2131034122;
			
			public const int content = 2131034827;
			
			public const int dark = 2131034828;
			
			public const int darker = 2131034829;
			
			public const int dataMarkerLayout = 2131034830;
			
			public const int DroidSans = 2131034123;
			
			public const int EnergyReportLayout_BottomArea = 2131034124;
			
			public const int EnergyReportLayout_BottomBar = 2131034125;
			
			public const int EnergyReportLayout_BottomBar1 = 2131034126;
			
			public const int EnergyReportLayout_BottomBar2 = 2131034127;
			
			public const int EnergyReportLayout_BottomBar3 = 2131034128;
			
			public const int EnergyReportLayout_BottomBar4 = 2131034129;
			
			public const int EnergyReportLayout_BottomBarSpace = 2131034130;
			
			public const int EnergyReportLayout_CalendarButton = 2131034131;
			
			public const int EnergyReportLayout_ContentFrameLayout = 2131034132;
			
			public const int EnergyReportLayout_DescriptionTextView = 2131034133;
			
			public const int EnergyReportLayout_EDButton = 2131034134;
			
			public const int EnergyReportLayout_ExpressButton = 2131034135;
			
			public const int EnergyReportLayout_HLine1 = 2131034136;
			
			public const int EnergyReportLayout_HLine2 = 2131034137;
			
			public const int EnergyReportLayout_MainButton1 = 2131034138;
			
			public const int EnergyReportLayout_MainButton2 = 2131034139;
			
			public const int EnergyReportLayout_MainButton3 = 2131034140;
			
			public const int EnergyReportLayout_MainButton4 = 2131034141;
			
			public const int EnergyReportLayout_RelativeLayout1 = 2131034142;
			
			public const int EnergyReportLayout_RootLinearLayout = 2131034143;
			
			public const int EnergyReportLayout_SDButton = 2131034144;
			
			public const int EnergyReportLayout_TopBar = 2131034145;
			
			public const int EnergyReportLayout_TopBar2 = 2131034146;
			
			public const int EnergyReportLayout_TopLeftBar = 2131034147;
			
			public const int EnergyReportLayout_TopLeftBar2 = 2131034148;
			
			public const int EnergyReportLayout_TopRightBar = 2131034149;
			
			public const int EnergyReportLayout_TopRightBar2 = 2131034150;
			
			public const int EnergyReportLayout_VLine1 = 2131034151;
			
			public const int EnergyReportLayout_VLine2 = 2131034152;
			
			public const int EnergyReportLayout_VLine3 = 2131034153;
			
			public const int EulaLayout_AcceptArea = 2131034154;
			
			public const int EulaLayout_AcceptCheckBox = 2131034155;
			
			public const int EulaLayout_AcceptTextView = 2131034156;
			
			public const int EulaLayout_BottomBar = 2131034157;
			
			public const int EulaLayout_CloseBar = 2131034158;
			
			public const int EulaLayout_CloseButton = 2131034159;
			
			public const int EulaLayout_EulaTitleTextView = 2131034160;
			
			public const int EulaLayout_RelativeLayout = 2131034161;
			
			public const int EulaLayout_RootLinearLayout = 2131034162;
			
			public const int EulaLayout_TopBar = 2131034163;
			
			public const int EulaLayout_WebView = 2131034164;
			
			public const int ExpressDialogFragmentLayout_CloseBar = 2131034165;
			
			public const int ExpressDialogFragmentLayout_CloseButton = 2131034166;
			
			public const int ExpressDialogFragmentLayout_InputBar = 2131034167;
			
			public const int ExpressDialogFragmentLayout_RadioButton1 = 2131034168;
			
			public const int ExpressDialogFragmentLayout_RadioButton2 = 2131034169;
			
			public const int ExpressDialogFragmentLayout_RadioButton3 = 2131034170;
			
			public const int ExpressDialogFragmentLayout_RadioButton4 = 2131034171;
			
			public const int ExpressDialogFragmentLayout_RadioButton5 = 2131034172;
			
			public const int ExpressDialogFragmentLayout_RadioButton6 = 2131034173;
			
			public const int ExpressDialogFragmentLayout_RadioGroup1 = 2131034174;
			
			public const int ExpressDialogFragmentLayout_RelativeLayout1 = 2131034175;
			
			public const int ExpressDialogFragmentLayout_RootView = 2131034176;
			
			public const int extrabold = 2131034831;
			
			public const int extralight = 2131034832;
			
			public const int flat = 2131034833;
			
			public const int gridLineLayout = 2131034834;
			
			public const int gridLinesLayout = 2131034835;
			
			public const int GroupConfigEditDialogLayout_BottomArea = 2131034177;
			
			public const int GroupConfigEditDialogLayout_CloseButton = 2131034178;
			
			public const int GroupConfigEditDialogLayout_FunArea = 2131034179;
			
			public const int GroupConfigEditDialogLayout_GNEditText = 2131034180;
			
			public const int GroupConfigEditDialogLayout_RelativeLayout1 = 2131034181;
			
			public const int GroupConfigEditDialogLayout_SaveButton = 2131034182;
			
			public const int GroupConfigEditDialogLayout_WorkArea = 2131034183;
			
			public const int GroupConfigItemLayout_CenterSide = 2131034184;
			
			public const int GroupConfigItemLayout_DelButton = 2131034185;
			
			public const int GroupConfigItemLayout_GoButton = 2131034186;
			
			public const int GroupConfigItemLayout_HideItemID = 2131034187;
			
			public const int GroupConfigItemLayout_ItemName = 2131034188;
			
			public const int GroupConfigItemLayout_LeftSide = 2131034189;
			
			public const int GroupConfigItemLayout_ReNameButton = 2131034190;
			
			public const int GroupConfigItemLayout_RightSide = 2131034191;
			
			public const int GroupConfigItemLayout_SubArea = 2131034192;
			
			public const int GroupConfigItemLayout_WorkArea = 2131034193;
			
			public const int GroupConfigLayout_AddButton = 2131034194;
			
			public const int GroupConfigLayout_EmptyText = 2131034195;
			
			public const int GroupConfigLayout_ItemListView = 2131034196;
			
			public const int GroupConfigLayout_PreviousImageView = 2131034197;
			
			public const int GroupConfigLayout_RelativeLayout1 = 2131034198;
			
			public const int GroupConfigLayout_RootView = 2131034199;
			
			public const int GroupConfigLayout_TopBar = 2131034200;
			
			public const int GroupConfigLayout_TopLeftBar = 2131034201;
			
			public const int GroupConfigLayout_TopRightBar = 2131034202;
			
			public const int GroupMemberConfigItemLayout_CenterSide = 2131034203;
			
			public const int GroupMemberConfigItemLayout_DelButton = 2131034204;
			
			public const int GroupMemberConfigItemLayout_HideItemID = 2131034205;
			
			public const int GroupMemberConfigItemLayout_ItemName = 2131034206;
			
			public const int GroupMemberConfigItemLayout_LeftSide = 2131034207;
			
			public const int GroupMemberConfigItemLayout_RightSide = 2131034208;
			
			public const int GroupMemberConfigItemLayout_SubArea = 2131034209;
			
			public const int GroupMemberConfigItemLayout_WorkArea = 2131034210;
			
			public const int GroupMemberConfigLayout_AddButton = 2131034211;
			
			public const int GroupMemberConfigLayout_EmptyText = 2131034212;
			
			public const int GroupMemberConfigLayout_ItemListView = 2131034213;
			
			public const int GroupMemberConfigLayout_PreviousImageView = 2131034214;
			
			public const int GroupMemberConfigLayout_RelativeLayout1 = 2131034215;
			
			public const int GroupMemberConfigLayout_RootView = 2131034216;
			
			public const int GroupMemberConfigLayout_TopBar = 2131034217;
			
			public const int GroupMemberConfigLayout_TopLeftBar = 2131034218;
			
			public const int GroupMemberConfigLayout_TopRightBar = 2131034219;
			
			public const int HomeLayout_EmptyText = 2131034220;
			
			public const int HomeLayout_MenuGridView = 2131034221;
			
			public const int iconView = 2131034836;
			
			public const int InfoDialogFragmentLayout_CloseButton = 2131034222;
			
			public const int InfoDialogFragmentLayout_NullText = 2131034223;
			
			public const int InfoDialogFragmentLayout_RelativeLayout1 = 2131034224;
			
			public const int InfoDialogFragmentLayout_RootView = 2131034225;
			
			public const int InfoDialogFragmentLayout_TitleText = 2131034226;
			
			public const int InfoDialogFragmentLayout_TopBar = 2131034227;
			
			public const int InfoDialogFragmentLayout_ValueText = 2131034228;
			
			public const int InfoWebDialogFragmentLayout_CloseBar = 2131034229;
			
			public const int InfoWebDialogFragmentLayout_CloseButton = 2131034230;
			
			public const int InfoWebDialogFragmentLayout_RelativeLayout1 = 2131034231;
			
			public const int InfoWebDialogFragmentLayout_RootView = 2131034232;
			
			public const int InfoWebDialogFragmentLayout_WebView = 2131034233;
			
			public const int IntelligentDiagnosticsLayout_AvgIlluminationButton = 2131034234;
			
			public const int IntelligentDiagnosticsLayout_AvgIlluminationDataArea = 2131034235;
			
			public const int IntelligentDiagnosticsLayout_AvgIlluminationLeftDataArea = 2131034236;
			
			public const int IntelligentDiagnosticsLayout_AvgIlluminationRightDataArea = 2131034237;
			
			public const int IntelligentDiagnosticsLayout_AvgIlluminationTitleTextView = 2131034238;
			
			public const int IntelligentDiagnosticsLayout_BottomBar = 2131034239;
			
			public const int IntelligentDiagnosticsLayout_BottomBar1 = 2131034240;
			
			public const int IntelligentDiagnosticsLayout_BottomBar2 = 2131034241;
			
			public const int IntelligentDiagnosticsLayout_BottomBar3 = 2131034242;
			
			public const int IntelligentDiagnosticsLayout_BottomBar4 = 2131034243;
			
			public const int IntelligentDiagnosticsLayout_DescriptionTextView = 2131034244;
			
			public const int IntelligentDiagnosticsLayout_IlluminationButton = 2131034245;
			
			public const int IntelligentDiagnosticsLayout_IlluminationDataArea = 2131034246;
			
			public const int IntelligentDiagnosticsLayout_IlluminationLeftDataArea = 2131034247;
			
			public const int IntelligentDiagnosticsLayout_IlluminationRightDataArea = 2131034248;
			
			public const int IntelligentDiagnosticsLayout_IlluminationTitleTextView = 2131034249;
			
			public const int IntelligentDiagnosticsLayout_MainButton1 = 2131034250;
			
			public const int IntelligentDiagnosticsLayout_MainButton2 = 2131034251;
			
			public const int IntelligentDiagnosticsLayout_MainButton3 = 2131034252;
			
			public const int IntelligentDiagnosticsLayout_MainButton4 = 2131034253;
			
			public const int IntelligentDiagnosticsLayout_PSCButton = 2131034254;
			
			public const int IntelligentDiagnosticsLayout_PSCDataArea = 2131034255;
			
			public const int IntelligentDiagnosticsLayout_PSCLeftDataArea = 2131034256;
			
			public const int IntelligentDiagnosticsLayout_PSCRightDataArea = 2131034257;
			
			public const int IntelligentDiagnosticsLayout_PSCTitleTextView = 2131034258;
			
			public const int IntelligentDiagnosticsLayout_RelativeLayout1 = 2131034259;
			
			public const int IntelligentDiagnosticsLayout_RootLinearLayout = 2131034260;
			
			public const int IntelligentDiagnosticsLayout_ScrollViewArea = 2131034261;
			
			public const int IntelligentDiagnosticsLayout_TodayOPButton = 2131034262;
			
			public const int IntelligentDiagnosticsLayout_TodayOPDataArea = 2131034263;
			
			public const int IntelligentDiagnosticsLayout_TodayOPLeftDataArea = 2131034264;
			
			public const int IntelligentDiagnosticsLayout_TodayOPRightDataArea = 2131034265;
			
			public const int IntelligentDiagnosticsLayout_TodayOPTitleTextView = 2131034266;
			
			public const int IntelligentDiagnosticsLayout_TopBar = 2131034267;
			
			public const int IntelligentDiagnosticsLayout_TopLeftBar = 2131034268;
			
			public const int IntelligentDiagnosticsLayout_TopRightBar = 2131034269;
			
			public const int IntelligentDiagnosticsLayout_TotalOPButton = 2131034270;
			
			public const int IntelligentDiagnosticsLayout_TotalOPDataArea = 2131034271;
			
			public const int IntelligentDiagnosticsLayout_TotalOPLeftDataArea = 2131034272;
			
			public const int IntelligentDiagnosticsLayout_TotalOPRightDataArea = 2131034273;
			
			public const int IntelligentDiagnosticsLayout_TotalOPTitleTextView = 2131034274;
			
			public const int InverterReportLayout_BottomArea = 2131034275;
			
			public const int InverterReportLayout_BottomBar = 2131034276;
			
			public const int InverterReportLayout_BottomBar1 = 2131034277;
			
			public const int InverterReportLayout_BottomBar2 = 2131034278;
			
			public const int InverterReportLayout_BottomBar3 = 2131034279;
			
			public const int InverterReportLayout_BottomBar4 = 2131034280;
			
			public const int InverterReportLayout_BottomBarSpace = 2131034281;
			
			/// <summary>
			/// CalendarButton and ExpressButton take the next free entries after transparent
			/// (2131034854), so they sit above the library IDs instead of beside the other
			/// InverterReportLayout_* values.
			/// </summary>
			public const int InverterReportLayout_CalendarButton = 2131034855;
			
			public const int InverterReportLayout_ContentFrameLayout = 2131034282;
			
			public const int InverterReportLayout_DescriptionTextView = 2131034283;
			
			public const int InverterReportLayout_EDButton = 2131034284;
			
			public const int InverterReportLayout_ExpressButton = 2131034856;
			
			public const int InverterReportLayout_HLine1 = 2131034285;
			
			public const int InverterReportLayout_HLine2 = 2131034286;
			
			public const int InverterReportLayout_MainButton1 = 2131034287;
			
			public const int InverterReportLayout_MainButton2 = 2131034288;
			
			public const int InverterReportLayout_MainButton3 = 2131034289;
			
			public const int InverterReportLayout_MainButton4 = 2131034290;
			
			public const int InverterReportLayout_RelativeLayout1 = 2131034291;
			
			public const int InverterReportLayout_RootLinearLayout = 2131034292;
			
			public const int InverterReportLayout_SDButton = 2131034293;
			
			public const int InverterReportLayout_TopBar = 2131034294;
			
			public const int InverterReportLayout_TopBar2 = 2131034295;
			
			public const int InverterReportLayout_TopLeftBar = 2131034296;
			
			public const int InverterReportLayout_TopLeftBar2 = 2131034297;
			
			public const int InverterReportLayout_TopRightBar = 2131034298;
			
			public const int InverterReportLayout_TopRightBar2 = 2131034299;
			
			public const int InverterReportLayout_VLine1 = 2131034300;
			
			public const int InverterReportLayout_VLine2 = 2131034301;
			
			public const int InverterReportLayout_VLine3 = 2131034302;
			
			public const int label = 2131034837;
			
			public const int legendHeader = 2131034838;
			
			public const int legendItemsLayout = 2131034839;
			
			public const int legendLayout = 2131034840;
			
			public const int legendScrollView = 2131034841;
			
			public const int legendViewGroup = 2131034842;
			
			public const int light = 2131034843;
			
			public const int LoginLayout_BannerArea = 2131034303;
			
			public const int LoginLayout_GifImageView = 2131034304;
			
			public const int LoginLayout_LoginArea = 2131034305;
			
			public const int LoginLayout_LoginBanner = 2131034306;
			
			public const int LoginLayout_LoginPassArea = 2131034307;
			
			public const int LoginLayout_LoginPassEditText = 2131034308;
			
			public const int LoginLayout_LoginTitle = 2131034309;
			
			public const int LoginLayout_LoginUserArea = 2131034310;
			
			public const int LoginLayout_LoginUserEditText = 2131034311;
			
			public const int LoginLayout_Remember1TextView = 2131034312;
			
			public const int LoginLayout_Remember2TextView = 2131034313;
			
			public const int LoginLayout_RememberSwitch1 = 2131034314;
			
			public const int LoginLayout_RememberSwitch2 = 2131034315;
			
			public const int LoginLayout_SubmitArea = 2131034316;
			
			public const int LoginLayout_SubmitButton = 2131034317;
			
			public const int LoginLayout_TitleArea = 2131034318;
			
			public const int LogoLayout_GifImageView = 2131034319;
			
			public const int main = 2131034844;
			
			public const int MainMenuLayout_Button1 = 2131034320;
			
			public const int MainMenuLayout_Button10 = 2131034321;
			
			public const int MainMenuLayout_Button11 = 2131034322;
			
			public const int MainMenuLayout_Button12 = 2131034323;
			
			public const int MainMenuLayout_Button2 = 2131034324;
			
			public const int MainMenuLayout_Button3 = 2131034325;
			
			public const int MainMenuLayout_Button4 = 2131034326;
			
			public const int MainMenuLayout_Button5 = 2131034327;
			
			public const int MainMenuLayout_Button6 = 2131034328;
			
			public const int MainMenuLayout_Button7 = 2131034329;
			
			public const int MainMenuLayout_Button8 = 2131034330;
			
			public const int MainMenuLayout_HLine = 2131034331;
			
			public const int MainMenuLayout_HLine1 = 2131034332;
			
			public const int MainMenuLayout_HLine2 = 2131034333;
			
			public const int MainMenuLayout_HLine3 = 2131034334;
			
			public const int MainMenuLayout_HLine4 = 2131034335;
			
			public const int MainMenuLayout_HLine5 = 2131034336;
			
			public const int MainMenuLayout_Row1Area = 2131034337;
			
			public const int MainMenuLayout_Row1Col1 = 2131034338;
			
			public const int MainMenuLayout_Row1Col2 = 2131034339;
			
			public const int MainMenuLayout_Row1Col3 = 2131034340;
			
			public const int MainMenuLayout_Row2Area = 2131034341;
			
			public const int MainMenuLayout_Row2Col1 = 2131034342;
			
			public const int MainMenuLayout_Row2Col2 = 2131034343;
			
			public const int MainMenuLayout_Row2Col3 = 2131034344;
			
			public const int MainMenuLayout_Row3Area = 2131034345;
			
			public const int MainMenuLayout_Row3Col1 = 2131034346;
			
			public const int MainMenuLayout_Row3Col2 = 2131034347;
			
			public const int MainMenuLayout_Row3Col3 = 2131034348;
			
			public const int MainMenuLayout_Row4Area = 2131034349;
			
			public const int MainMenuLayout_Row4Col1 = 2131034350;
			
			public const int MainMenuLayout_Row4Col2 = 2131034351;
			
			public const int MainMenuLayout_Row4Col3 = 2131034352;
			
			public const int MainMenuLayout_TitleArea = 2131034353;
			
			public const int MainMenuLayout_VLine1 = 2131034354;
			
			public const int MainMenuLayout_VLine2 = 2131034355;
			
			public const int MainMenuLayout_VLine3 = 2131034356;
			
			public const int MainMenuLayout_VLine4 = 2131034357;
			
			public const int MainMenuLayout_VLine5 = 2131034358;
			
			public const int MainMenuLayout_VLine6 = 2131034359;
			
			public const int MainMenuLayout_VLine7 = 2131034360;
			
			public const int MainMenuLayout_VLine8 = 2131034361;
			
			public const int MenuItemLayout_MenuImage = 2131034362;
			
			public const int MenuItemLayout_MenuName = 2131034363;
			
			public const int MenuItemLayout_WorkArea = 2131034364;
			
			public const int none = 2131034845;
			
			public const int OpenSans = 2131034365;
			
			public const int OperationStateLayout_BIcon = 2131034366;
			
			public const int OperationStateLayout_BIconTextView = 2131034367;
			
			public const int OperationStateLayout_BottomArea = 2131034368;
			
			public const int OperationStateLayout_BottomBar = 2131034369;
			
			public const int OperationStateLayout_BottomBar1 = 2131034370;
			
			public const int OperationStateLayout_BottomBar2 = 2131034371;
			
			public const int OperationStateLayout_BottomBar3 = 2131034372;
			
			public const int OperationStateLayout_BottomBar4 = 2131034373;
			
			public const int OperationStateLayout_BottomBarSpace = 2131034374;
			
			public const int OperationStateLayout_ContentFrameLayout = 2131034375;
			
			public const int OperationStateLayout_DataValueTextView1 = 2131034376;
			
			public const int OperationStateLayout_DataValueTextView2 = 2131034377;
			
			public const int OperationStateLayout_DataValueTextView3 = 2131034378;
			
			public const int OperationStateLayout_DescriptionTextView = 2131034379;
			
			public const int OperationStateLayout_HLine1 = 2131034380;
			
			public const int OperationStateLayout_HLine1_1 = 2131034381;
			
			public const int OperationStateLayout_HLine2 = 2131034382;
			
			public const int OperationStateLayout_InfoBar = 2131034383;
			
			public const int OperationStateLayout_InfoBar1 = 2131034384;
			
			public const int OperationStateLayout_InfoBar1_1 = 2131034385;
			
			public const int OperationStateLayout_InfoBar1_2 = 2131034386;
			
			public const int OperationStateLayout_InfoBar1_3 = 2131034387;
			
			public const int OperationStateLayout_InfoBar1_4 = 2131034388;
			
			public const int OperationStateLayout_InfoBar2 = 2131034389;
			
			public const int OperationStateLayout_InfoBar2_1 = 2131034390;
			
			public const int OperationStateLayout_InfoBar2_2 = 2131034391;
			
			public const int OperationStateLayout_InfoBar2_3 = 2131034392;
			
			public const int OperationStateLayout_InfoBar2_4 = 2131034393;
			
			public const int OperationStateLayout_InfoBar3 = 2131034394;
			
			public const int OperationStateLayout_InfoBar3_1 = 2131034395;
			
			public const int OperationStateLayout_InfoBar3_2 = 2131034396;
			
			public const int OperationStateLayout_InfoBar3_3 = 2131034397;
			
			public const int OperationStateLayout_InfoBar3_4 = 2131034398;
			
			public const int OperationStateLayout_InfoTitleTextView1 = 2131034399;
			
			public const int OperationStateLayout_InfoTitleTextView2 = 2131034400;
			
			public const int OperationStateLayout_InfoTitleTextView3 = 2131034401;
			
			public const int OperationStateLayout_InfoValueTextView1 = 2131034402;
			
			public const int OperationStateLayout_InfoValueTextView2 = 2131034403;
			
			public const int OperationStateLayout_InfoValueTextView3 = 2131034404;
			
			public const int OperationStateLayout_MainButton1 = 2131034405;
			
			public const int OperationStateLayout_MainButton2 = 2131034406;
			
			public const int OperationStateLayout_MainButton3 = 2131034407;
			
			public const int OperationStateLayout_MainButton4 = 2131034408;
			
			/// <summary>
			/// RelativeLayout1 has a higher value (2131034411) than the RIcon entries that follow
			/// it in the listing. Entries are numbered by a different order than this
			/// case-insensitive name sort.
			/// </summary>
			public const int OperationStateLayout_RelativeLayout1 = 2131034411;
			
			public const int OperationStateLayout_RIcon = 2131034409;
			
			public const int OperationStateLayout_RIconTextView = 2131034410;
			
			public const int OperationStateLayout_RootLinearLayout = 2131034412;
			
			public const int OperationStateLayout_TopBar = 2131034413;
			
			public const int OperationStateLayout_TopLeftBar = 2131034414;
			
			public const int OperationStateLayout_TopRightBar = 2131034415;
			
			public const int OperationStateLayout_VLine1 = 2131034416;
			
			public const int OperationStateLayout_VLine2 = 2131034417;
			
			public const int OperationStateLayout_VLine3 = 2131034418;
			
			public const int OperationStateLayout_YIcon = 2131034419;
			
			public const int OperationStateLayout_YIconTextView = 2131034420;
			
			/// <summary>
			/// The PowerStation* item and list IDs start at 2131034498, after the PS* dialog IDs
			/// (2131034421 to 2131034497). The PS* dialog IDs are listed later in this class.
			/// </summary>
			public const int PowerStationAreaItemLayout_CenterSide = 2131034498;
			
			public const int PowerStationAreaItemLayout_FunctionImage = 2131034499;
			
			public const int PowerStationAreaItemLayout_GoButton = 2131034500;
			
			public const int PowerStationAreaItemLayout_HideItemID = 2131034501;
			
			public const int PowerStationAreaItemLayout_ItemName = 2131034502;
			
			public const int PowerStationAreaItemLayout_ItemTag = 2131034503;
			
			public const int PowerStationAreaItemLayout_LeftSide = 2131034504;
			
			public const int PowerStationAreaItemLayout_RightSide = 2131034505;
			
			public const int PowerStationAreaItemLayout_SubArea = 2131034506;
			
			public const int PowerStationAreaItemLayout_WorkArea = 2131034507;
			
			public const int PowerStationDistrictItemLayout_HideItemID = 2131034508;
			
			public const int PowerStationDistrictItemLayout_ItemName = 2131034509;
			
			public const int PowerStationDistrictItemLayout_LeftSide = 2131034510;
			
			public const int PowerStationDistrictItemLayout_RightSide = 2131034511;
			
			public const int PowerStationDistrictItemLayout_WorkArea = 2131034512;
			
			public const int PowerStationEventLogLayout_BottomArea = 2131034513;
			
			public const int PowerStationEventLogLayout_BottomBar = 2131034514;
			
			public const int PowerStationEventLogLayout_BottomBar1 = 2131034515;
			
			public const int PowerStationEventLogLayout_BottomBar2 = 2131034516;
			
			public const int PowerStationEventLogLayout_BottomBar3 = 2131034517;
			
			public const int PowerStationEventLogLayout_BottomBar4 = 2131034518;
			
			public const int PowerStationEventLogLayout_BottomBarSpace = 2131034519;
			
			public const int PowerStationEventLogLayout_ContentFrameLayout = 2131034520;
			
			public const int PowerStationEventLogLayout_DescriptionTextView = 2131034521;
			
			public const int PowerStationEventLogLayout_EDButton = 2131034522;
			
			public const int PowerStationEventLogLayout_ExpressButton = 2131034523;
			
			public const int PowerStationEventLogLayout_FilterButton = 2131034524;
			
			public const int PowerStationEventLogLayout_HLine1 = 2131034525;
			
			public const int PowerStationEventLogLayout_HLine2 = 2131034526;
			
			public const int PowerStationEventLogLayout_MainButton1 = 2131034527;
			
			public const int PowerStationEventLogLayout_MainButton2 = 2131034528;
			
			public const int PowerStationEventLogLayout_MainButton3 = 2131034529;
			
			public const int PowerStationEventLogLayout_MainButton4 = 2131034530;
			
			public const int PowerStationEventLogLayout_NullTextView = 2131034531;
			
			public const int PowerStationEventLogLayout_RelativeLayout1 = 2131034532;
			
			public const int PowerStationEventLogLayout_RootLinearLayout = 2131034533;
			
			public const int PowerStationEventLogLayout_SDButton = 2131034534;
			
			public const int PowerStationEventLogLayout_TopBar = 2131034535;
			
			public const int PowerStationEventLogLayout_TopBar2 = 2131034536;
			
			public const int PowerStationEventLogLayout_TopLeftBar = 2131034537;
			
			public const int PowerStationEventLogLayout_TopLeftBar2 = 2131034538;
			
			public const int PowerStationEventLogLayout_TopRightBar = 2131034539;
			
			public const int PowerStationEventLogLayout_TopRightBar2 = 2131034540;
			
			public const int PowerStationEventLogLayout_VLine1 = 2131034541;
			
			public const int PowerStationEventLogLayout_VLine2 = 2131034542;
			
			public const int PowerStationEventLogLayout_VLine3 = 2131034543;
			
			public const int PowerStationGroupItemLayout_FunctionImage = 2131034544;
			
			public const int PowerStationGroupItemLayout_HideItemID = 2131034545;
			
			public const int PowerStationGroupItemLayout_ItemName = 2131034546;
			
			public const int PowerStationGroupItemLayout_LeftSide = 2131034547;
			
			public const int PowerStationGroupItemLayout_RightSide = 2131034548;
			
			public const int PowerStationGroupItemLayout_SubArea = 2131034549;
			
			public const int PowerStationGroupItemLayout_WorkArea = 2131034550;
			
			public const int PowerStationListItemLayout_AvgIllumination = 2131034551;
			
			public const int PowerStationListItemLayout_AvgIlluminationArea = 2131034552;
			
			public const int PowerStationListItemLayout_AvgIlluminationArea_LS = 2131034553;
			
			public const int PowerStationListItemLayout_AvgIlluminationArea_RS = 2131034554;
			
			public const int PowerStationListItemLayout_AvgIlluminationTitle = 2131034555;
			
			public const int PowerStationListItemLayout_BLImage = 2131034556;
			
			public const int PowerStationListItemLayout_GLImage = 2131034557;
			
			/// <summary>
			/// HideItemID (2131034559) and HLine1 (2131034558) appear here in the reverse of their
			/// numeric order.
			/// </summary>
			public const int PowerStationListItemLayout_HideItemID = 2131034559;
			
			public const int PowerStationListItemLayout_HLine1 = 2131034558;
			
			public const int PowerStationListItemLayout_Illumination = 2131034560;
			
			public const int PowerStationListItemLayout_IlluminationArea = 2131034561;
			
			public const int PowerStationListItemLayout_IlluminationArea_LS = 2131034562;
			
			public const int PowerStationListItemLayout_IlluminationArea_RS = 2131034563;
			
			public const int PowerStationListItemLayout_IlluminationTitle = 2131034564;
			
			public const int PowerStationListItemLayout_Image = 2131034565;
			
			public const int PowerStationListItemLayout_InfoArea1 = 2131034566;
			
			public const int PowerStationListItemLayout_InfoArea2 = 2131034567;
			
			public const int PowerStationListItemLayout_InfoArea2LeftSide = 2131034568;
			
			public const int PowerStationListItemLayout_InfoArea2RightSide = 2131034569;
			
			public const int PowerStationListItemLayout_InfoArea2RightSide_1 = 2131034570;
			
			public const int PowerStationListItemLayout_InfoArea2RightSide_2 = 2131034571;
			
			public const int PowerStationListItemLayout_InverterLiveTextView = 2131034572;
			
			public const int PowerStationListItemLayout_InverterTotalTextView = 2131034573;
			
			public const int PowerStationListItemLayout_ItemName = 2131034574;
			
			public const int PowerStationListItemLayout_LightArea1 = 2131034575;
			
			public const int PowerStationListItemLayout_LightArea2 = 2131034576;
			
			public const int PowerStationListItemLayout_PowerStationCapacity = 2131034577;
			
			public const int PowerStationListItemLayout_PowerStationCapacityArea = 2131034578;
			
			public const int PowerStationListItemLayout_PowerStationCapacityArea_LS = 2131034579;
			
			public const int PowerStationListItemLayout_PowerStationCapacityArea_RS = 2131034580;
			
			public const int PowerStationListItemLayout_PowerStationCapacityTitle = 2131034581;
			
			public const int PowerStationListItemLayout_PowerStationCity = 2131034582;
			
			public const int PowerStationListItemLayout_PowerStationCityArea = 2131034583;
			
			public const int PowerStationListItemLayout_PowerStationCityArea_LS = 2131034584;
			
			public const int PowerStationListItemLayout_PowerStationCityArea_RS = 2131034585;
			
			public const int PowerStationListItemLayout_PowerStationCityTitle = 2131034586;
			
			public const int PowerStationListItemLayout_RelativeLayout1 = 2131034587;
			
			public const int PowerStationListItemLayout_Root = 2131034588;
			
			public const int PowerStationListItemLayout_SubArea = 2131034589;
			
			public const int PowerStationListItemLayout_SubArea9 = 2131034590;
			
			public const int PowerStationListItemLayout_Temperature = 2131034591;
			
			public const int PowerStationListItemLayout_TemperatureArea = 2131034592;
			
			public const int PowerStationListItemLayout_TemperatureArea_LS = 2131034593;
			
			public const int PowerStationListItemLayout_TemperatureArea_RS = 2131034594;
			
			public const int PowerStationListItemLayout_TemperatureTitle = 2131034595;
			
			public const int PowerStationListItemLayout_Title = 2131034596;
			
			public const int PowerStationListItemLayout_TitleUnit = 2131034597;
			
			public const int PowerStationListItemLayout_TitleValue = 2131034598;
			
			public const int PowerStationListItemLayout_TodayOutputPower = 2131034599;
			
			public const int PowerStationListItemLayout_TodayOutputPowerArea = 2131034600;
			
			public const int PowerStationListItemLayout_TodayOutputPowerArea_LS = 2131034601;
			
			public const int PowerStationListItemLayout_TodayOutputPowerArea_RS = 2131034602;
			
			public const int PowerStationListItemLayout_TodayOutputPowerTitle = 2131034603;
			
			public const int PowerStationListItemLayout_TotalOutputPower = 2131034604;
			
			public const int PowerStationListItemLayout_TotalOutputPowerArea = 2131034605;
			
			public const int PowerStationListItemLayout_TotalOutputPowerArea_LS = 2131034606;
			
			public const int PowerStationListItemLayout_TotalOutputPowerArea_RS = 2131034607;
			
			public const int PowerStationListItemLayout_TotalOutputPowerTitle = 2131034608;
			
			public const int PowerStationListItemLayout_WorkArea = 2131034609;
			
			public const int PowerStationListItemLayout_WorkArea1 = 2131034610;
			
			public const int PowerStationListItemLayout_WorkArea2 = 2131034611;
			
			public const int PowerStationListItemLayout_WorkArea3 = 2131034612;
			
			public const int PowerStationListLayout_BottomArea = 2131034613;
			
			public const int PowerStationListLayout_BottomBar = 2131034614;
			
			public const int PowerStationListLayout_BottomBar1 = 2131034615;
			
			public const int PowerStationListLayout_BottomBar2 = 2131034616;
			
			public const int PowerStationListLayout_BottomBar3 = 2131034617;
			
			public const int PowerStationListLayout_BottomBar4 = 2131034618;
			
			public const int PowerStationListLayout_BottomBarSpace = 2131034619;
			
			public const int PowerStationListLayout_DescriptionTextView = 2131034620;
			
			public const int PowerStationListLayout_GoButton = 2131034621;
			
			public const int PowerStationListLayout_HLine1 = 2131034622;
			
			public const int PowerStationListLayout_HLine2 = 2131034623;
			
			public const int PowerStationListLayout_ItemListView = 2131034624;
			
			public const int PowerStationListLayout_MainButton1 = 2131034625;
			
			public const int PowerStationListLayout_MainButton2 = 2131034626;
			
			public const int PowerStationListLayout_MainButton3 = 2131034627;
			
			public const int PowerStationListLayout_MainButton4 = 2131034628;
			
			public const int PowerStationListLayout_OriginalButton = 2131034629;
			
			public const int PowerStationListLayout_RelativeLayout1 = 2131034630;
			
			public const int PowerStationListLayout_RootLinearLayout = 2131034631;
			
			public const int PowerStationListLayout_SortButton = 2131034632;
			
			public const int PowerStationListLayout_TopBar = 2131034633;
			
			public const int PowerStationListLayout_TopBar2 = 2131034634;
			
			public const int PowerStationListLayout_TopLeftBar = 2131034635;
			
			public const int PowerStationListLayout_TopRightBar = 2131034636;
			
			public const int PowerStationListLayout_VLine1 = 2131034637;
			
			public const int PowerStationListLayout_VLine2 = 2131034638;
			
			public const int PowerStationListLayout_VLine3 = 2131034639;
			
			public const int PSADialogFragmentLayout_BottomBar = 2131034421;
			
			public const int PSADialogFragmentLayout_CloseButton = 2131034422;
			
			public const int PSADialogFragmentLayout_FragmentArea = 2131034423;
			
			public const int PSADialogFragmentLayout_RelativeLayout1 = 2131034424;
			
			public const int PSADialogFragmentLayout_RootView = 2131034425;
			
			public const int PSADialogFragmentPage1Layout_AutoCompleteInput = 2131034426;
			
			public const int PSADialogFragmentPage1Layout_Button = 2131034427;
			
			public const int PSADialogFragmentPage1Layout_GoButton = 2131034428;
			
			public const int PSADialogFragmentPage1Layout_ItemListView = 2131034429;
			
			public const int PSADialogFragmentPage1Layout_TopBar = 2131034430;
			
			public const int PSADialogFragmentPage1Layout_TopLeftBar = 2131034431;
			
			public const int PSADialogFragmentPage1Layout_TopRightBar = 2131034432;
			
			public const int PSADialogFragmentPage2Layout_Button = 2131034433;
			
			public const int PSADialogFragmentPage2Layout_ItemListView = 2131034434;
			
			public const int PSADialogFragmentPage2Layout_Title = 2131034435;
			
			public const int PSADialogFragmentPage2Layout_TopBar = 2131034436;
			
			public const int PSADialogFragmentPage2Layout_TopLeftBar = 2131034437;
			
			public const int PSADialogFragmentPage2Layout_TopRightBar = 2131034438;
			
			public const int PSAMenuLayout_CloseButton = 2131034439;
			
			public const int PSAMenuLayout_MainArea = 2131034440;
			
			public const int PSELTypeDialogFragmentLayout_CloseBar = 2131034441;
			
			public const int PSELTypeDialogFragmentLayout_CloseButton = 2131034442;
			
			public const int PSELTypeDialogFragmentLayout_InputBar = 2131034443;
			
			public const int PSELTypeDialogFragmentLayout_RelativeLayout1 = 2131034444;
			
			public const int PSELTypeDialogFragmentLayout_RootView = 2131034445;
			
			public const int PSELTypeDialogFragmentLayout_SubBar = 2131034446;
			
			public const int PSELTypeDialogFragmentLayout_Type1Area = 2131034447;
			
			public const int PSELTypeDialogFragmentLayout_Type1CheckBox = 2131034448;
			
			public const int PSELTypeDialogFragmentLayout_Type1TextView = 2131034449;
			
			public const int PSELTypeDialogFragmentLayout_Type2Area = 2131034450;
			
			public const int PSELTypeDialogFragmentLayout_Type2CheckBox = 2131034451;
			
			public const int PSELTypeDialogFragmentLayout_Type2TextView = 2131034452;
			
			public const int PSELTypeDialogFragmentLayout_Type3Area = 2131034453;
			
			public const int PSELTypeDialogFragmentLayout_Type3CheckBox = 2131034454;
			
			public const int PSELTypeDialogFragmentLayout_Type3TextView = 2131034455;
			
			public const int PSELTypeDialogFragmentLayout_Type4Area = 2131034456;
			
			public const int PSELTypeDialogFragmentLayout_Type4CheckBox = 2131034457;
			
			public const int PSELTypeDialogFragmentLayout_Type4TextView = 2131034458;
			
			public const int PSGDialogFragmentLayout_AutoCompleteInput = 2131034459;
			
			public const int PSGDialogFragmentLayout_BottomBar = 2131034460;
			
			public const int PSGDialogFragmentLayout_CloseButton = 2131034461;
			
			public const int PSGDialogFragmentLayout_EmptyText = 2131034462;
			
			public const int PSGDialogFragmentLayout_GoButton = 2131034463;
			
			public const int PSGDialogFragmentLayout_ItemListView = 2131034464;
			
			public const int PSGDialogFragmentLayout_RelativeLayout1 = 2131034465;
			
			public const int PSGDialogFragmentLayout_RootView = 2131034466;
			
			public const int PSGDialogFragmentLayout_TopBar = 2131034467;
			
			public const int PSGDialogFragmentLayout_TopLeftBar = 2131034468;
			
			public const int PSGDialogFragmentLayout_TopRightBar = 2131034469;
			
			public const int PSLEventDialogFragmentLayout_CloseBar = 2131034470;
			
			public const int PSLEventDialogFragmentLayout_CloseButton = 2131034471;
			
			public const int PSLEventDialogFragmentLayout_ContentFrameLayout = 2131034472;
			
			public const int PSLEventDialogFragmentLayout_NullTextView = 2131034473;
			
			public const int PSLEventDialogFragmentLayout_RelativeLayout1 = 2131034474;
			
			public const int PSLEventDialogFragmentLayout_RootView = 2131034475;
			
			public const int PSLSortDialogFragmentLayout_CloseBar = 2131034485;
			
			public const int PSLSortDialogFragmentLayout_CloseButton = 2131034486;
			
			public const int PSLSortDialogFragmentLayout_InputBar = 2131034487;
			
			public const int PSLSortDialogFragmentLayout_RadioBar = 2131034488;
			
			public const int PSLSortDialogFragmentLayout_RadioButton1 = 2131034489;
			
			public const int PSLSortDialogFragmentLayout_RadioButton2 = 2131034490;
			
			public const int PSLSortDialogFragmentLayout_RadioButton3 = 2131034491;
			
			public const int PSLSortDialogFragmentLayout_RadioGroup1 = 2131034492;
			
			public const int PSLSortDialogFragmentLayout_RelativeLayout1 = 2131034493;
			
			public const int PSLSortDialogFragmentLayout_RootView = 2131034494;
			
			public const int PSLSortDialogFragmentLayout_SortSwitch = 2131034495;
			
			public const int PSLSortDialogFragmentLayout_SortTextView = 2131034496;
			
			public const int PSLSortDialogFragmentLayout_SwitchBar = 2131034497;
			
			public const int PSLSTDialogFragmentLayout_AutoCompleteInput = 2131034476;
			
			public const int PSLSTDialogFragmentLayout_CloseBar = 2131034477;
			
			public const int PSLSTDialogFragmentLayout_CloseButton = 2131034478;
			
			public const int PSLSTDialogFragmentLayout_GoButton = 2131034479;
			
			public const int PSLSTDialogFragmentLayout_InputBar = 2131034480;
			
			public const int PSLSTDialogFragmentLayout_InputBarR1 = 2131034481;
			
			public const int PSLSTDialogFragmentLayout_InputBarR2 = 2131034482;
			
			public const int PSLSTDialogFragmentLayout_RelativeLayout1 = 2131034483;
			
			public const int PSLSTDialogFragmentLayout_RootView = 2131034484;
			
			public const int RealTimeDataLayout_BottomArea = 2131034640;
			
			public const int RealTimeDataLayout_BottomBar = 2131034641;
			
			public const int RealTimeDataLayout_BottomBar1 = 2131034642;
			
			public const int RealTimeDataLayout_BottomBar2 = 2131034643;
			
			public const int RealTimeDataLayout_BottomBar3 = 2131034644;
			
			public const int RealTimeDataLayout_BottomBar4 = 2131034645;
			
			public const int RealTimeDataLayout_BottomBarSpace = 2131034646;
			
			public const int RealTimeDataLayout_ContentFrameLayout = 2131034647;
			
			public const int RealTimeDataLayout_DescriptionTextView = 2131034648;
			
			public const int RealTimeDataLayout_ExpressButton = 2131034649;
			
			public const int RealTimeDataLayout_HLine1 = 2131034650;
			
			public const int RealTimeDataLayout_HLine2 = 2131034651;
			
			public const int RealTimeDataLayout_MainButton1 = 2131034652;
			
			public const int RealTimeDataLayout_MainButton2 = 2131034653;
			
			public const int RealTimeDataLayout_MainButton3 = 2131034654;
			
			public const int RealTimeDataLayout_MainButton4 = 2131034655;
			
			public const int RealTimeDataLayout_NullTextView = 2131034656;
			
			public const int RealTimeDataLayout_RelativeLayout1 = 2131034657;
			
			public const int RealTimeDataLayout_RootLinearLayout = 2131034658;
			
			public const int RealTimeDataLayout_TopBar = 2131034659;
			
			public const int RealTimeDataLayout_TopLeftBar = 2131034660;
			
			public const int RealTimeDataLayout_TopRightBar = 2131034661;
			
			public const int RealTimeDataLayout_VLine1 = 2131034662;
			
			public const int RealTimeDataLayout_VLine2 = 2131034663;
			
			public const int RealTimeDataLayout_VLine3 = 2131034664;
			
			public const int regular = 2131034846;
			
			public const int RevenueReportLayout_BottomArea = 2131034665;
			
			public const int RevenueReportLayout_BottomBar = 2131034666;
			
			public const int RevenueReportLayout_BottomBar1 = 2131034667;
			
			public const int RevenueReportLayout_BottomBar2 = 2131034668;
			
			public const int RevenueReportLayout_BottomBar3 = 2131034669;
			
			public const int RevenueReportLayout_BottomBar4 = 2131034670;
			
			public const int RevenueReportLayout_BottomBarSpace = 2131034671;
			
			public const int RevenueReportLayout_CalendarButton = 2131034672;
			
			public const int RevenueReportLayout_ContentFrameLayout = 2131034673;
			
			public const int RevenueReportLayout_DescriptionTextView = 2131034674;
			
			public const int RevenueReportLayout_EDButton = 2131034675;
			
			public const int RevenueReportLayout_ExpressButton = 2131034676;
			
			public const int RevenueReportLayout_HLine1 = 2131034677;
			
			public const int RevenueReportLayout_HLine2 = 2131034678;
			
			public const int RevenueReportLayout_MainButton1 = 2131034679;
			
			public const int RevenueReportLayout_MainButton2 = 2131034680;
			
			public const int RevenueReportLayout_MainButton3 = 2131034681;
			
			public const int RevenueReportLayout_MainButton4 = 2131034682;
			
			public const int RevenueReportLayout_RelativeLayout1 = 2131034683;
			
			public const int RevenueReportLayout_RootLinearLayout = 2131034684;
			
			public const int RevenueReportLayout_SDButton = 2131034685;
			
			public const int RevenueReportLayout_TopBar = 2131034686;
			
			public const int RevenueReportLayout_TopBar2 = 2131034687;
			
			public const int RevenueReportLayout_TopLeftBar = 2131034688;
			
			public const int RevenueReportLayout_TopLeftBar2 = 2131034689;
			
			public const int RevenueReportLayout_TopRightBar = 2131034690;
			
			public const int RevenueReportLayout_TopRightBar2 = 2131034691;
			
			public const int RevenueReportLayout_VLine1 = 2131034692;
			
			public const int RevenueReportLayout_VLine2 = 2131034693;
			
			public const int RevenueReportLayout_VLine3 = 2131034694;
			
			/// <summary>
			/// Roboto's ID (2131034695) sits among the app entries, unlike the other FlatUI names
			/// that start at 2131034822. Callers must not assume the library IDs form one unbroken
			/// range.
			/// </summary>
			public const int Roboto = 2131034695;
			
			public const int rootLayout = 2131034847;
			
			public const int seriesLayout = 2131034848;
			
			public const int SPSADialogFragmentLayout_BottomBar = 2131034696;
			
			public const int SPSADialogFragmentLayout_CloseButton = 2131034697;
			
			public const int SPSADialogFragmentLayout_EmptyText = 2131034698;
			
			public const int SPSADialogFragmentLayout_ItemListView = 2131034699;
			
			public const int SPSADialogFragmentLayout_RelativeLayout1 = 2131034700;
			
			public const int SPSADialogFragmentLayout_RootView = 2131034701;
			
			public const int SPSAItemLayout_CenterSide = 2131034702;
			
			public const int SPSAItemLayout_FunctionImage = 2131034703;
			
			public const int SPSAItemLayout_GoButton = 2131034704;
			
			public const int SPSAItemLayout_HideItemID = 2131034705;
			
			public const int SPSAItemLayout_ItemName = 2131034706;
			
			public const int SPSAItemLayout_ItemTag = 2131034707;
			
			public const int SPSAItemLayout_LeftSide = 2131034708;
			
			public const int SPSAItemLayout_RightSide = 2131034709;
			
			public const int SPSAItemLayout_SubArea = 2131034710;
			
			public const int SPSAItemLayout_WorkArea = 2131034711;
			
			public const int SPSGDialogFragmentLayout_BottomBar = 2131034712;
			
			public const int SPSGDialogFragmentLayout_CloseButton = 2131034713;
			
			public const int SPSGDialogFragmentLayout_EmptyText = 2131034714;
			
			public const int SPSGDialogFragmentLayout_ItemListView = 2131034715;
			
			public const int SPSGDialogFragmentLayout_RelativeLayout1 = 2131034716;
			
			public const int SPSGDialogFragmentLayout_RootView = 2131034717;
			
			public const int SPSGItemLayout_CenterSide = 2131034718;
			
			public const int SPSGItemLayout_FunctionImage = 2131034719;
			
			public const int SPSGItemLayout_GoButton = 2131034720;
			
			public const int SPSGItemLayout_HideItemID = 2131034721;
			
			public const int SPSGItemLayout_ItemName = 2131034722;
			
			public const int SPSGItemLayout_LeftSide = 2131034723;
			
			public const int SPSGItemLayout_RightSide = 2131034724;
			
			public const int SPSGItemLayout_SubArea = 2131034725;
			
			public const int SPSGItemLayout_SubItemName = 2131034726;
			
			public const int SPSGItemLayout_WorkArea = 2131034727;
			
			public const int SPSLLayout_ItemListView = 2131034728;
			
			public const int SPSLLayout_PreviousImageView = 2131034729;
			
			public const int SPSLLayout_RelativeLayout1 = 2131034730;
			
			public const int SPSLLayout_RootLinearLayout = 2131034731;
			
			public const int SPSLLayout_TopBar = 2131034732;
			
			public const int SPSLLayout_TopLeftBar = 2131034733;
			
			public const int SPSLLayout_TopRightBar = 2131034734;
			
			public const int stripLinesLayout = 2131034849;
			
			public const int SystemConfigLayout_AnnouncementTitleArea = 2131034735;
			
			public const int SystemConfigLayout_AnnouncementTitleTextView = 2131034736;
			
			public const int SystemConfigLayout_DisclaimerDataArea = 2131034737;
			
			public const int SystemConfigLayout_DisclaimerExpansionButton = 2131034738;
			
			public const int SystemConfigLayout_DisclaimerLeftDataArea = 2131034739;
			
			public const int SystemConfigLayout_DisclaimerRightDataArea = 2131034740;
			
			public const int SystemConfigLayout_DisclaimerTitleTextView = 2131034741;
			
			public const int SystemConfigLayout_EADataArea = 2131034742;
			
			public const int SystemConfigLayout_EAExpansionButton = 2131034743;
			
			public const int SystemConfigLayout_EALeftDataArea = 2131034744;
			
			public const int SystemConfigLayout_EARightDataArea = 2131034745;
			
			public const int SystemConfigLayout_EATitleTextView = 2131034746;
			
			public const int SystemConfigLayout_GADataArea = 2131034747;
			
			public const int SystemConfigLayout_GAExpansionButton = 2131034748;
			
			public const int SystemConfigLayout_GALeftDataArea = 2131034749;
			
			public const int SystemConfigLayout_GARightDataArea = 2131034750;
			
			public const int SystemConfigLayout_GATitleTextView = 2131034751;
			
			public const int SystemConfigLayout_NotifyDescriptionDataArea = 2131034752;
			
			public const int SystemConfigLayout_NotifyDescriptionExpansionButton = 2131034753;
			
			public const int SystemConfigLayout_NotifyDescriptionLeftDataArea = 2131034754;
			
			public const int SystemConfigLayout_NotifyDescriptionRightDataArea = 2131034755;
			
			public const int SystemConfigLayout_NotifyDescriptionTitleTextView = 2131034756;
			
			public const int SystemConfigLayout_NotifySwitch = 2131034758;
			
			public const int SystemConfigLayout_NotifySwitchDataArea = 2131034759;
			
			public const int SystemConfigLayout_NotifySwitchLeftDataArea = 2131034760;
			
			public const int SystemConfigLayout_NotifySwitchRightDataArea = 2131034761;
			
			/// <summary>
			/// This ID keeps its name exactly as written, NotifySwitcTitleTextView, and has the
			/// value 2131034757. It is below NotifySwitch at 2131034758.
			/// </summary>
			public const int SystemConfigLayout_NotifySwitcTitleTextView = 2131034757;
			
			public const int SystemConfigLayout_NotifyTitleArea = 2131034762;
			
			public const int SystemConfigLayout_NotifyTitleTextView = 2131034763;
			
			public const int SystemConfigLayout_PatentDeclareDataArea = 2131034764;
			
			public const int SystemConfigLayout_PatentDeclareExpansionButton = 2131034765;
			
			public const int SystemConfigLayout_PatentDeclareLeftDataArea = 2131034766;
			
			public const int SystemConfigLayout_PatentDeclareRightDataArea = 2131034767;
			
			public const int SystemConfigLayout_PatentDeclareTitleTextView = 2131034768;
			
			public const int SystemConfigLayout_PreviousImageView = 2131034769;
			
			public const int SystemConfigLayout_ProductNameDataArea = 2131034770;
			
			public const int SystemConfigLayout_ProductNameLeftDataArea = 2131034771;
			
			public const int SystemConfigLayout_ProductNameRightDataArea = 2131034772;
			
			public const int SystemConfigLayout_ProductNameTitleTextView = 2131034773;
			
			public const int SystemConfigLayout_ProductNameValueTextView = 2131034774;
			
			public const int SystemConfigLayout_RelativeLayout1 = 2131034775;
			
			public const int SystemConfigLayout_RootLinearLayout = 2131034776;
			
			public const int SystemConfigLayout_ScrollViewArea = 2131034777;
			
			public const int SystemConfigLayout_SystemInfoTitleArea = 2131034778;
			
			public const int SystemConfigLayout_SystemInfoTitleTextView = 2131034779;
			
			public const int SystemConfigLayout_TopBar = 2131034780;
			
			public const int SystemConfigLayout_TopLeftBar = 2131034781;
			
			public const int SystemConfigLayout_TopRightBar = 2131034782;
			
			public const int SystemConfigLayout_UserNameDataArea = 2131034783;
			
			public const int SystemConfigLayout_UserNameLeftDataArea = 2131034784;
			
			public const int SystemConfigLayout_UserNameRightDataArea = 2131034785;
			
			public const int SystemConfigLayout_UserNameTitleTextView = 2131034786;
			
			public const int SystemConfigLayout_UserNameValueTextView = 2131034787;
			
			public const int SystemConfigLayout_VersionInfoDataArea = 2131034788;
			
			public const int SystemConfigLayout_VersionInfoLeftDataArea = 2131034789;
			
			public const int SystemConfigLayout_VersionInfoRightDataArea = 2131034790;
			
			public const int SystemConfigLayout_VersionInfoTitleTextView = 2131034791;
			
			public const int SystemConfigLayout_VersionInfoValueTextView = 2131034792;
			
			public const int technicalIndicatorLayout = 2131034850;
			
			public const int thumbLayout = 2131034851;
			
			public const int titleLayout = 2131034852;
			
			public const int top_labels = 2131034853;
			
			public const int transparent = 2131034854;
			
			public const int YearCompareReportLayout_BottomArea = 2131034793;
			
			public const int YearCompareReportLayout_BottomBar = 2131034794;
			
			public const int YearCompareReportLayout_BottomBar1 = 2131034795;
			
			public const int YearCompareReportLayout_BottomBar2 = 2131034796;
			
			public const int YearCompareReportLayout_BottomBar3 = 2131034797;
			
			public const int YearCompareReportLayout_BottomBar4 = 2131034798;
			
			public const int YearCompareReportLayout_BottomBarSpace = 2131034799;
			
			public const int YearCompareReportLayout_ContentFrameLayout = 2131034800;
			
			public const int YearCompareReportLayout_DescriptionTextView = 2131034801;
			
			public const int YearCompareReportLayout_EDButton = 2131034802;
			
			public const int YearCompareReportLayout_ExpressButton = 2131034803;
			
			public const int YearCompareReportLayout_HLine1 = 2131034804;
			
			public const int YearCompareReportLayout_HLine2 = 2131034805;
			
			public const int YearCompareReportLayout_MainButton1 = 2131034806;
			
			public const int YearCompareReportLayout_MainButton2 = 2131034807;
			
			public const int YearCompareReportLayout_MainButton3 = 2131034808;
			
			public const int YearCompareReportLayout_MainButton4 = 2131034809;
			
			public const int YearCompareReportLayout_RelativeLayout1 = 2131034810;
			
			public const int YearCompareReportLayout_RootLinearLayout = 2131034811;
			
			public const int YearCompareReportLayout_SDButton = 2131034812;
			
			public const int YearCompareReportLayout_TopBar = 2131034813;
			
			public const int YearCompareReportLayout_TopBar2 = 2131034814;
			
			public const int YearCompareReportLayout_TopLeftBar = 2131034815;
			
			public const int YearCompareReportLayout_TopLeftBar2 = 2131034816;
			
			public const int YearCompareReportLayout_TopRightBar = 2131034817;
			
			public const int YearCompareReportLayout_TopRightBar2 = 2131034818;
			
			public const int YearCompareReportLayout_VLine1 = 2131034819;
			
			public const int YearCompareReportLayout_VLine2 = 2131034820;
			
			public const int YearCompareReportLayout_VLine3 = 2131034821;
			
			/// <summary>
			/// The first touch of this class triggers the same one-time ID copy as Resource itself.
			/// </summary>
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor means the class only holds constants and cannot be
			/// instantiated.
			/// </summary>
			private Id()
			{
			}
		}
		
		/// <summary>
		/// Layout resources, type byte 0x06, starting at 0x7F060000 = 2131099648. chart_layout,
		/// chart_legend, chart_legend_item, range_navigator_layout and ScrollViewer are copied into
		/// the chart and grid libraries.
		/// </summary>
		public class Layout
		{
			
			public const int BlackSpinnerItem = 2131099648;
			
			public const int CalendarDialogFragmentLayout = 2131099649;
			
			public const int chart_layout = 2131099650;
			
			public const int chart_legend = 2131099651;
			
			public const int chart_legend_item = 2131099652;
			
			public const int EnergyReportLayout = 2131099653;
			
			public const int EulaLayout = 2131099654;
			
			public const int ExpressDialogFragmentLayout = 2131099655;
			
			public const int GroupConfigEditDialogLayout = 2131099656;
			
			public const int GroupConfigItemLayout = 2131099657;
			
			public const int GroupConfigLayout = 2131099658;
			
			public const int GroupMemberConfigItemLayout = 2131099659;
			
			public const int GroupMemberConfigLayout = 2131099660;
			
			public const int HomeLayout = 2131099661;
			
			public const int InfoDialogFragmentLayout = 2131099662;
			
			public const int InfoWebDialogFragmentLayout = 2131099663;
			
			public const int IntelligentDiagnosticsLayout = 2131099664;
			
			public const int InverterReportLayout = 2131099665;
			
			public const int LoginLayout = 2131099666;
			
			public const int LogoLayout = 2131099667;
			
			public const int MainMenuLayout = 2131099668;
			
			public const int MenuItemLayout = 2131099669;
			
			public const int OperationStateLayout = 2131099670;
			
			public const int PowerStationAreaItemLayout = 2131099671;
			
			public const int PowerStationDistrictItemLayout = 2131099672;
			
			public const int PowerStationEventLogLayout = 2131099673;
			
			public const int PowerStationGroupItemLayout = 2131099674;
			
			public const int PowerStationListItemLayout = 2131099675;
			
			public const int PowerStationListLayout = 2131099676;
			
			public const int PSADialogFragmentLayout = 2131099677;
			
			public const int PSADialogFragmentPage1Layout = 2131099678;
			
			public const int PSADialogFragmentPage2Layout = 2131099679;
			
			public const int PSAMenuLayout = 2131099680;
			
			public const int PSELTypeDialogFragmentLayout = 2131099681;
			
			public const int PSGDialogFragmentLayout = 2131099682;
			
			public const int PSLEventDialogFragmentLayout = 2131099683;
			
			public const int PSLSortDialogFragmentLayout = 2131099684;
			
			public const int PSLSTDialogFragmentLayout = 2131099685;
			
			public const int range_navigator_layout = 2131099686;
			
			public const int RealTimeDataLayout = 2131099687;
			
			public const int RevenueReportLayout = 2131099688;
			
			public const int ScrollViewer = 2131099689;
			
			public const int SPSADialogFragmentLayout = 2131099690;
			
			public const int SPSAItemLayout = 2131099691;
			
			public const int SPSGDialogFragmentLayout = 2131099692;
			
			public const int SPSGItemLayout = 2131099693;
			
			public const int SPSLLayout = 2131099694;
			
			public const int SystemConfigLayout = 2131099695;
			
			public const int YearCompareReportLayout = 2131099696;
			
			/// <summary>
			/// The first touch of this class triggers the same one-time ID copy as Resource itself.
			/// </summary>
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor means the class only holds constants and cannot be
			/// instantiated.
			/// </summary>
			private Layout()
			{
			}
		}
		
		/// <summary>
		/// String resources, type byte 0x07, starting at 0x7F070000 = 2131165184. The class name
		/// hides System.String inside Resource, so code here must write the fully qualified name to
		/// mean the text type.
		/// </summary>
		public class String
		{
			
			public const int ApplicationName = 2131165184;
			
			public const int Hello = 2131165185;
			
			/// <summary>
			/// One ID is handed to FlatUI, the data, grid and numeric text box libraries, because
			/// all of them declare a string of this name.
			/// </summary>
			public const int library_name = 2131165186;
			
			public const int q = 2131165187;
			
			public const int quarter = 2131165188;
			
			public const int sfchart_close_label = 2131165189;
			
			public const int sfchart_high_label = 2131165190;
			
			public const int sfchart_low_label = 2131165191;
			
			public const int sfchart_open_label = 2131165192;
			
			public const int w = 2131165193;
			
			public const int week = 2131165194;
			
			/// <summary>
			/// The first touch of this class triggers the same one-time ID copy as Resource itself.
			/// </summary>
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor means the class only holds constants and cannot be
			/// instantiated.
			/// </summary>
			private String()
			{
			}
		}
		
		/// <summary>
		/// Style resources, type byte 0x08. The single entry 0 is 0x7F080000 = 2131230720.
		/// </summary>
		public class Style
		{
			
			public const int Theme_Transparent = 2131230720;
			
			/// <summary>
			/// The first touch of this class triggers the same one-time ID copy as Resource itself.
			/// </summary>
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		/// <summary>
		/// Attribute sets used with Android's obtainStyledAttributes. Each array lists attribute
		/// IDs, and each FlatUI_* constant is an index into that array rather than a resource ID.
		/// </summary>
		public class Styleable
		{
			
			/// <summary>
			/// Holds exactly the twelve Attribute IDs 2130837504 to 2130837515 in ascending order.
			/// Index i here must hold the attribute named by the FlatUI_* constant with value i.
			/// For example, index 9 is 2130837513 = Attribute.textColor. Reordering or dropping an
			/// element makes every later index read the wrong attribute. The field is non-const and
			/// static because UpdateIdValues copies this array reference into
			/// FlatUI.Resource.Styleable.FlatUI.
			/// </summary>
			public static int[] FlatUI = new int[] {
					2130837504,
					2130837505,
					2130837506,
					2130837507,
					2130837508,
					2130837509,
					2130837510,
					2130837511,
					2130837512,
					2130837513,
					2130837514,
					2130837515};
			
			// aapt resource value: 0
			public const int FlatUI_backgroundColor = 0;
			
			// aapt resource value: 1
			public const int FlatUI_cornerRadius = 1;
			
			// aapt resource value: 2
			public const int FlatUI_customBackgroundColor = 2;
			
			// aapt resource value: 3
			public const int FlatUI_fieldStyle = 3;
			
			// aapt resource value: 4
			public const int FlatUI_fontFamily = 4;
			
			// aapt resource value: 5
			public const int FlatUI_fontWeight = 5;
			
			// aapt resource value: 6
			public const int FlatUI_isFullFlat = 6;
			
			// aapt resource value: 7
			public const int FlatUI_size = 7;
			
			// aapt resource value: 8
			public const int FlatUI_textAppearance = 8;
			
			// aapt resource value: 9
			public const int FlatUI_textColor = 9;
			
			// aapt resource value: 10
			public const int FlatUI_textPadding = 10;
			
			// aapt resource value: 11
			public const int FlatUI_theme = 11;
			
			/// <summary>
			/// The first touch of this class triggers the same one-time ID copy as Resource itself.
			/// </summary>
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			/// <summary>
			/// The private constructor means the class only holds constants and cannot be
			/// instantiated.
			/// </summary>
			private Styleable()
			{
			}
		}
	}
}
