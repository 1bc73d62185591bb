using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Collections;

namespace BaseCode6
{
    internal partial class ctrlFlds : UserControl
    {
        /// <summary>
        /// Explicit accessors keep the handler list in a field this control can invoke directly;
        /// the other events below follow the same pattern.
        /// </summary>
        internal event _DefaultValueChangedEventHandler _DefaultValueChanged
        {
            // Delegate.Combine returns the added handler itself when the list is still null, and
            // its result must be cast back because it is typed as Delegate.
            add { _DefaultValueChangedEvent = (_DefaultValueChangedEventHandler)Delegate.Combine(_DefaultValueChangedEvent, value); }
            // Delegate.Remove returns null once the last handler is gone, so any code raising this
            // event must check the backing field for null first.
            remove { _DefaultValueChangedEvent = (_DefaultValueChangedEventHandler)Delegate.Remove(_DefaultValueChangedEvent, value); }
        }

#if false
        public delegate void _DefaultValueChangedEventHandler(string arg1, string arg2, bool arg3, string arg4);
#endif

        internal event _RequestDefaultValueEventHandler _RequestDefaultValue
        {
            add { _RequestDefaultValueEvent = (_RequestDefaultValueEventHandler)Delegate.Combine(_RequestDefaultValueEvent, value); }
            remove { _RequestDefaultValueEvent = (_RequestDefaultValueEventHandler)Delegate.Remove(_RequestDefaultValueEvent, value); }
        }

#if false
        public delegate void _RequestDefaultValueEventHandler(string arg1, int arg2);
#endif

        internal event _RequestAddAttachmentsEventHandler _RequestAddAttachments
        {
            add { _RequestAddAttachmentsEvent = (_RequestAddAttachmentsEventHandler)Delegate.Combine(_RequestAddAttachmentsEvent, value); }
            remove { _RequestAddAttachmentsEvent = (_RequestAddAttachmentsEventHandler)Delegate.Remove(_RequestAddAttachmentsEvent, value); }
        }

#if false
        public delegate void _RequestAddAttachmentsEventHandler();
#endif

        internal event _RequestLinkListButtonClickEventHandler _RequestLinkListButtonClick
        {
            add { _RequestLinkListButtonClickEvent = (_RequestLinkListButtonClickEventHandler)Delegate.Combine(_RequestLinkListButtonClickEvent, value); }
            remove { _RequestLinkListButtonClickEvent = (_RequestLinkListButtonClickEventHandler)Delegate.Remove(_RequestLinkListButtonClickEvent, value); }
        }

#if false
        public delegate void _RequestLinkListButtonClickEventHandler(string arg1, string arg2, bool arg3);
#endif

        internal event _ImageMarkerUpdatedEventHandler _ImageMarkerUpdated
        {
            add { _ImageMarkerUpdatedEvent = (_ImageMarkerUpdatedEventHandler)Delegate.Combine(_ImageMarkerUpdatedEvent, value); }
            remove { _ImageMarkerUpdatedEvent = (_ImageMarkerUpdatedEventHandler)Delegate.Remove(_ImageMarkerUpdatedEvent, value); }
        }

#if false
        public delegate void _ImageMarkerUpdatedEventHandler(string arg1);
#endif

        internal event _ImageChangedEventHandler _ImageChanged
        {
            add { _ImageChangedEvent = (_ImageChangedEventHandler)Delegate.Combine(_ImageChangedEvent, value); }
            remove { _ImageChangedEvent = (_ImageChangedEventHandler)Delegate.Remove(_ImageChangedEvent, value); }
        }

#if false
        public delegate void _ImageChangedEventHandler(string arg1);
#endif

        internal event _TextBoxLookupTypeaheadValueEventHandler _TextBoxLookupTypeaheadValue
        {
            add { _TextBoxLookupTypeaheadValueEvent = (_TextBoxLookupTypeaheadValueEventHandler)Delegate.Combine(_TextBoxLookupTypeaheadValueEvent, value); }
            remove { _TextBoxLookupTypeaheadValueEvent = (_TextBoxLookupTypeaheadValueEventHandler)Delegate.Remove(_TextBoxLookupTypeaheadValueEvent, value); }
        }

#if false
        public delegate void _TextBoxLookupTypeaheadValueEventHandler(string arg1, string arg2);
#endif

        internal event _TextBoxLostFocusEventHandler _TextBoxLostFocus
        {
            add { _TextBoxLostFocusEvent = (_TextBoxLostFocusEventHandler)Delegate.Combine(_TextBoxLostFocusEvent, value); }
            remove { _TextBoxLostFocusEvent = (_TextBoxLostFocusEventHandler)Delegate.Remove(_TextBoxLostFocusEvent, value); }
        }

#if false
        public delegate void _TextBoxLostFocusEventHandler(string arg1, string arg2);
#endif

        internal event _RequestRTFDataUpdatedEventHandler _RequestRTFDataUpdated
        {
            add { _RequestRTFDataUpdatedEvent = (_RequestRTFDataUpdatedEventHandler)Delegate.Combine(_RequestRTFDataUpdatedEvent, value); }
            remove { _RequestRTFDataUpdatedEvent = (_RequestRTFDataUpdatedEventHandler)Delegate.Remove(_RequestRTFDataUpdatedEvent, value); }
        }

#if false
        public delegate void _RequestRTFDataUpdatedEventHandler(string arg1, long arg2);
#endif

        public ctrlFlds()
        {
            _isLoaded = false;
            _requiredBackColor = System.Drawing.Color.White;
            // The list starts empty, not null, so required fields can be added or searched without
            // a null check.
            _requiredFields = new ArrayList();
            _requiredFieldsBold = false;
            _minimumWidth = 0;
            _enterToTabDown = false;
            _visFlds = null;
            _visLbls = null;
            _visSecs = null;
            _coloredFields = null;
            _colorCustomFields = System.Drawing.Color.White;
            _defaultTop = 12;
            _defaultLeft = 6;
            _defaultGap = 4;
            _defaultHt = 21;
            _minCtrlWidth = 300;
            LastCtrlRight = 0;
            _firstVisibleField = "";
            _pageModeCurrent = "none";
            _isPageModeNone = false;
            _blankContextMenu = new ContextMenu();
            _attachFld = "";
            _attachFldFile = "";
            _attachFldComp = "";
            _attachFldImg = "";
            _attachFunctionsOK = false;
            _btnPreview = null;
            _isEditor = true;
            _tableName = "";
            _dlgDocWriter = null;
            _ctrlClicked = "";
            // Every field is assigned before InitializeComponent, so any setter or handler it
            // triggers reads these values instead of the type's defaults.
            InitializeComponent();
        }

        //UserControl overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // components is null when the designer created no components, and it is only
                // disposed on an explicit Dispose, not from the finalizer.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // The finally block makes base.Dispose run even if disposing the component
                // container throws.
                base.Dispose(disposing);
            }
        }
    }
}
