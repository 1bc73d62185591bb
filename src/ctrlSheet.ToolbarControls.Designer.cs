using System.Windows.Forms;


namespace BaseCode6
{
	internal partial class ctrlSheet : UserControl
	{
		internal virtual System.Windows.Forms.ContextMenuStrip mnuCols
		{
			get
			{
				return _mnuCols;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_mnuCols = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miFilter
		{
			get
			{
				return _miFilter;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miFilter = _miFilter;
				if (withEventsField__miFilter != null)
				{
					withEventsField__miFilter.MouseUp -= miFilter_MouseUp;
				}

				_miFilter = value;
				withEventsField__miFilter = _miFilter;
				if (withEventsField__miFilter != null)
				{
					withEventsField__miFilter.MouseUp += miFilter_MouseUp;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miFilterClear
		{
			get
			{
				return _miFilterClear;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miFilterClear = _miFilterClear;
				if (withEventsField__miFilterClear != null)
				{
					withEventsField__miFilterClear.Click -= miFilterClear_Click;
				}

				_miFilterClear = value;
				withEventsField__miFilterClear = _miFilterClear;
				if (withEventsField__miFilterClear != null)
				{
					withEventsField__miFilterClear.Click += miFilterClear_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miSaveSettings
		{
			get
			{
				return _miSaveSettings;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miSaveSettings = _miSaveSettings;
				if (withEventsField__miSaveSettings != null)
				{
					withEventsField__miSaveSettings.Click -= miSaveSettings_Click;
				}

				_miSaveSettings = value;
				withEventsField__miSaveSettings = _miSaveSettings;
				if (withEventsField__miSaveSettings != null)
				{
					withEventsField__miSaveSettings.Click += miSaveSettings_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miColOrderReset
		{
			get
			{
				return _miColOrderReset;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miColOrderReset = _miColOrderReset;
				if (withEventsField__miColOrderReset != null)
				{
					withEventsField__miColOrderReset.Click -= miColOrderReset_Click;
				}

				_miColOrderReset = value;
				withEventsField__miColOrderReset = _miColOrderReset;
				if (withEventsField__miColOrderReset != null)
				{
					withEventsField__miColOrderReset.Click += miColOrderReset_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator3
		{
			get
			{
				return _ToolStripSeparator3;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator3 = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miColStats
		{
			get
			{
				return _miColStats;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miColStats = _miColStats;
				if (withEventsField__miColStats != null)
				{
					withEventsField__miColStats.Click -= miColStats_Click;
				}

				_miColStats = value;
				withEventsField__miColStats = _miColStats;
				if (withEventsField__miColStats != null)
				{
					withEventsField__miColStats.Click += miColStats_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miHide
		{
			get
			{
				return _miHide;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miHide = _miHide;
				if (withEventsField__miHide != null)
				{
					withEventsField__miHide.Click -= miHide_Click;
				}

				_miHide = value;
				withEventsField__miHide = _miHide;
				if (withEventsField__miHide != null)
				{
					withEventsField__miHide.Click += miHide_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miUnhide
		{
			get
			{
				return _miUnhide;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_miUnhide = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripSeparator sepStats
		{
			get
			{
				return _sepStats;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepStats = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripSeparator sepFilter1
		{
			get
			{
				return _sepFilter1;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepFilter1 = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStrip ToolStrip1
		{
			get
			{
				return _ToolStrip1;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStrip1 = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripSeparator sepCustom
		{
			get
			{
				return _sepCustom;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepCustom = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripButton btnNew
		{
			get
			{
				return _btnNew;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__btnNew = _btnNew;
				if (withEventsField__btnNew != null)
				{
					withEventsField__btnNew.Click -= btnNew_Click;
				}

				_btnNew = value;
				withEventsField__btnNew = _btnNew;
				if (withEventsField__btnNew != null)
				{
					withEventsField__btnNew.Click += btnNew_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator sepCopy
		{
			get
			{
				return _sepCopy;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepCopy = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripButton btnCopy
		{
			get
			{
				return _btnCopy;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__btnCopy = _btnCopy;
				if (withEventsField__btnCopy != null)
				{
					withEventsField__btnCopy.Click -= btnCopy_Click;
				}

				_btnCopy = value;
				withEventsField__btnCopy = _btnCopy;
				if (withEventsField__btnCopy != null)
				{
					withEventsField__btnCopy.Click += btnCopy_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator sepPrint
		{
			get
			{
				return _sepPrint;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepPrint = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripDropDownButton btnUtils
		{
			get
			{
				return _btnUtils;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__btnUtils = _btnUtils;
				if (withEventsField__btnUtils != null)
				{
					withEventsField__btnUtils.Click -= btnUtils_Click;
				}

				_btnUtils = value;
				withEventsField__btnUtils = _btnUtils;
				if (withEventsField__btnUtils != null)
				{
					withEventsField__btnUtils.Click += btnUtils_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miReload
		{
			get
			{
				return _miReload;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miReload = _miReload;
				if (withEventsField__miReload != null)
				{
					withEventsField__miReload.Click -= miReload_Click;
				}

				_miReload = value;
				withEventsField__miReload = _miReload;
				if (withEventsField__miReload != null)
				{
					withEventsField__miReload.Click += miReload_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator sepDelete
		{
			get
			{
				return _sepDelete;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepDelete = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripButton btnShowDeleted
		{
			get
			{
				return _btnShowDeleted;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_btnShowDeleted = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripSeparator sepCount
		{
			get
			{
				return _sepCount;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepCount = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripLabel lblCount
		{
			get
			{
				return _lblCount;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblCount = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripLabel lblSearch
		{
			get
			{
				return _lblSearch;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblSearch = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripLabel lblMessage
		{
			get
			{
				return _lblMessage;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_lblMessage = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripDropDownButton btnView
		{
			get
			{
				return _btnView;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_btnView = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miViewCurrent
		{
			get
			{
				return _miViewCurrent;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miViewCurrent = _miViewCurrent;
				if (withEventsField__miViewCurrent != null)
				{
					withEventsField__miViewCurrent.Click -= miViewCurrent_Click;
				}

				_miViewCurrent = value;
				withEventsField__miViewCurrent = _miViewCurrent;
				if (withEventsField__miViewCurrent != null)
				{
					withEventsField__miViewCurrent.Click += miViewCurrent_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miViewDeleted
		{
			get
			{
				return _miViewDeleted;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miViewDeleted = _miViewDeleted;
				if (withEventsField__miViewDeleted != null)
				{
					withEventsField__miViewDeleted.Click -= miViewDeleted_Click;
				}

				_miViewDeleted = value;
				withEventsField__miViewDeleted = _miViewDeleted;
				if (withEventsField__miViewDeleted != null)
				{
					withEventsField__miViewDeleted.Click += miViewDeleted_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripDropDownButton btnFormat
		{
			get
			{
				return _btnFormat;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_btnFormat = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miAlign
		{
			get
			{
				return _miAlign;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_miAlign = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miAlignLeft
		{
			get
			{
				return _miAlignLeft;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miAlignLeft = _miAlignLeft;
				if (withEventsField__miAlignLeft != null)
				{
					withEventsField__miAlignLeft.Click -= miAlignLeft_Click;
				}

				_miAlignLeft = value;
				withEventsField__miAlignLeft = _miAlignLeft;
				if (withEventsField__miAlignLeft != null)
				{
					withEventsField__miAlignLeft.Click += miAlignLeft_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miAlignCenter
		{
			get
			{
				return _miAlignCenter;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miAlignCenter = _miAlignCenter;
				if (withEventsField__miAlignCenter != null)
				{
					withEventsField__miAlignCenter.Click -= miAlignCenter_Click;
				}

				_miAlignCenter = value;
				withEventsField__miAlignCenter = _miAlignCenter;
				if (withEventsField__miAlignCenter != null)
				{
					withEventsField__miAlignCenter.Click += miAlignCenter_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miAlignRight
		{
			get
			{
				return _miAlignRight;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miAlignRight = _miAlignRight;
				if (withEventsField__miAlignRight != null)
				{
					withEventsField__miAlignRight.Click -= miAlignRight_Click;
				}

				_miAlignRight = value;
				withEventsField__miAlignRight = _miAlignRight;
				if (withEventsField__miAlignRight != null)
				{
					withEventsField__miAlignRight.Click += miAlignRight_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator5
		{
			get
			{
				return _ToolStripSeparator5;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator5 = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miAlignClear
		{
			get
			{
				return _miAlignClear;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miAlignClear = _miAlignClear;
				if (withEventsField__miAlignClear != null)
				{
					withEventsField__miAlignClear.Click -= miAlignClear_Click;
				}

				_miAlignClear = value;
				withEventsField__miAlignClear = _miAlignClear;
				if (withEventsField__miAlignClear != null)
				{
					withEventsField__miAlignClear.Click += miAlignClear_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miColors
		{
			get
			{
				return _miColors;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_miColors = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miColorsAltBgrnd
		{
			get
			{
				return _miColorsAltBgrnd;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miColorsAltBgrnd = _miColorsAltBgrnd;
				if (withEventsField__miColorsAltBgrnd != null)
				{
					withEventsField__miColorsAltBgrnd.Click -= miColorsAltBgrnd_Click;
				}

				_miColorsAltBgrnd = value;
				withEventsField__miColorsAltBgrnd = _miColorsAltBgrnd;
				if (withEventsField__miColorsAltBgrnd != null)
				{
					withEventsField__miColorsAltBgrnd.Click += miColorsAltBgrnd_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miColorsAltText
		{
			get
			{
				return _miColorsAltText;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miColorsAltText = _miColorsAltText;
				if (withEventsField__miColorsAltText != null)
				{
					withEventsField__miColorsAltText.Click -= miColorsAltText_Click;
				}

				_miColorsAltText = value;
				withEventsField__miColorsAltText = _miColorsAltText;
				if (withEventsField__miColorsAltText != null)
				{
					withEventsField__miColorsAltText.Click += miColorsAltText_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator8
		{
			get
			{
				return _ToolStripSeparator8;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator8 = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miColorsAltClear
		{
			get
			{
				return _miColorsAltClear;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miColorsAltClear = _miColorsAltClear;
				if (withEventsField__miColorsAltClear != null)
				{
					withEventsField__miColorsAltClear.Click -= miColorsAltClear_Click;
				}

				_miColorsAltClear = value;
				withEventsField__miColorsAltClear = _miColorsAltClear;
				if (withEventsField__miColorsAltClear != null)
				{
					withEventsField__miColorsAltClear.Click += miColorsAltClear_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator7
		{
			get
			{
				return _ToolStripSeparator7;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator7 = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miColorsSelBackgrnd
		{
			get
			{
				return _miColorsSelBackgrnd;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miColorsSelBackgrnd = _miColorsSelBackgrnd;
				if (withEventsField__miColorsSelBackgrnd != null)
				{
					withEventsField__miColorsSelBackgrnd.Click -= miColorsSelBackgrnd_Click;
				}

				_miColorsSelBackgrnd = value;
				withEventsField__miColorsSelBackgrnd = _miColorsSelBackgrnd;
				if (withEventsField__miColorsSelBackgrnd != null)
				{
					withEventsField__miColorsSelBackgrnd.Click += miColorsSelBackgrnd_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miColorsSelText
		{
			get
			{
				return _miColorsSelText;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miColorsSelText = _miColorsSelText;
				if (withEventsField__miColorsSelText != null)
				{
					withEventsField__miColorsSelText.Click -= miColorsSelText_Click;
				}

				_miColorsSelText = value;
				withEventsField__miColorsSelText = _miColorsSelText;
				if (withEventsField__miColorsSelText != null)
				{
					withEventsField__miColorsSelText.Click += miColorsSelText_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator4
		{
			get
			{
				return _ToolStripSeparator4;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator4 = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miColorsSelClear
		{
			get
			{
				return _miColorsSelClear;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miColorsSelClear = _miColorsSelClear;
				if (withEventsField__miColorsSelClear != null)
				{
					withEventsField__miColorsSelClear.Click -= miColorsSelClear_Click;
				}

				_miColorsSelClear = value;
				withEventsField__miColorsSelClear = _miColorsSelClear;
				if (withEventsField__miColorsSelClear != null)
				{
					withEventsField__miColorsSelClear.Click += miColorsSelClear_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator10
		{
			get
			{
				return _ToolStripSeparator10;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator10 = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miWordWrap
		{
			get
			{
				return _miWordWrap;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miWordWrap = _miWordWrap;
				if (withEventsField__miWordWrap != null)
				{
					withEventsField__miWordWrap.Click -= miWordWrap_Click;
				}

				_miWordWrap = value;
				withEventsField__miWordWrap = _miWordWrap;
				if (withEventsField__miWordWrap != null)
				{
					withEventsField__miWordWrap.Click += miWordWrap_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator11
		{
			get
			{
				return _ToolStripSeparator11;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolStripSeparator11 = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripLabel lblWordWrap
		{
			get
			{
				return _lblWordWrap;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__lblWordWrap = _lblWordWrap;
				if (withEventsField__lblWordWrap != null)
				{
					withEventsField__lblWordWrap.Click -= miWordWrap_Click;
				}

				_lblWordWrap = value;
				withEventsField__lblWordWrap = _lblWordWrap;
				if (withEventsField__lblWordWrap != null)
				{
					withEventsField__lblWordWrap.Click += miWordWrap_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripButton btnClose
		{
			get
			{
				return _btnClose;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__btnClose = _btnClose;
				if (withEventsField__btnClose != null)
				{
					withEventsField__btnClose.Click -= btnClose_Click;
				}

				_btnClose = value;
				withEventsField__btnClose = _btnClose;
				if (withEventsField__btnClose != null)
				{
					withEventsField__btnClose.Click += btnClose_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripSeparator sepFormat
		{
			get
			{
				return _sepFormat;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepFormat = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripSeparator sepAttach
		{
			get
			{
				return _sepAttach;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_sepAttach = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miFormatText
		{
			get
			{
				return _miFormatText;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_miFormatText = value;
			}
		}

		internal virtual System.Windows.Forms.ToolStripMenuItem miUpperCase
		{
			get
			{
				return _miUpperCase;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miUpperCase = _miUpperCase;
				if (withEventsField__miUpperCase != null)
				{
					withEventsField__miUpperCase.Click -= miUpperCase_Click;
				}

				_miUpperCase = value;
				withEventsField__miUpperCase = _miUpperCase;
				if (withEventsField__miUpperCase != null)
				{
					withEventsField__miUpperCase.Click += miUpperCase_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miLowerCase
		{
			get
			{
				return _miLowerCase;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miLowerCase = _miLowerCase;
				if (withEventsField__miLowerCase != null)
				{
					withEventsField__miLowerCase.Click -= miLowerCase_Click;
				}

				_miLowerCase = value;
				withEventsField__miLowerCase = _miLowerCase;
				if (withEventsField__miLowerCase != null)
				{
					withEventsField__miLowerCase.Click += miLowerCase_Click;
				}
			}
		}
		internal virtual System.Windows.Forms.ToolStripMenuItem miProperCase
		{
			get
			{
				return _miProperCase;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				var withEventsField__miProperCase = _miProperCase;
				if (withEventsField__miProperCase != null)
				{
					withEventsField__miProperCase.Click -= miProperCase_Click;
				}

				_miProperCase = value;
				withEventsField__miProperCase = _miProperCase;
				if (withEventsField__miProperCase != null)
				{
					withEventsField__miProperCase.Click += miProperCase_Click;
				}
			}
		}
	}
}
