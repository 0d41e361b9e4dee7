using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using DeviceCtrlLibrary;

namespace DeviceCtrlLibrary
{
	public partial class DVS510Control : DeviceControl
	{

        ////---------------------------------------------------------------------
        public void SetPosLimits( int nResolution )
        {
            // Does nothing unless device data and a selected input both exist. The limits written
            // to the selected input are the fixed range -2048 to 2047 on both axes, whatever
            // nResolution is. Any exception is logged rather than thrown, so a caller never sees a
            // failure here.
            try
            {
                if ( mDVS510Data != null && mDVS510Data.SelectedInput != null )
                {
                    DVS510Mgr.GetPosLimits( nResolution );
                    mDVS510Data.SelectedInput.MinHorzPosition = -2048;
                    mDVS510Data.SelectedInput.MaxHorzPosition = 2047;
                    mDVS510Data.SelectedInput.MinVertPosition = -2048;
                    mDVS510Data.SelectedInput.MaxVertPosition = 2047;

                    // The range text is built from the values just stored, so the list view's
                    // range column always shows the same limits the input now holds; writing the
                    // limits after this call would leave the two out of step.
                    UpdateLsvImageCtrlsRange( CmdName.HorzPosition, mDVS510Data.SelectedInput.MinHorzPosition, mDVS510Data.SelectedInput.MaxHorzPosition );
                    UpdateLsvImageCtrlsRange( CmdName.VertPosition, mDVS510Data.SelectedInput.MinVertPosition, mDVS510Data.SelectedInput.MaxVertPosition );
                }
            }
            catch ( Exception ex )
            {
                // The current method's name is taken through reflection so the log shows where the
                // failure happened; the method then returns normally with whatever it had already
                // changed left in place.
                LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        private void UpdateLsvImageCtrlsRange( CmdName cmdName, int nMinValue, int nMaxValue )
        {
            // Finds the list view row for the given command; when no row matches, the result is
            // null and the method writes nothing.
            ListViewItem lsvImageControlItem = DVS510Mgr.FindListViewItem( lsvImageControls, cmdName );

            if(  lsvImageControlItem != null
              && lsvImageControlItem.SubItems[2] != null  )
            {
                // The range is written as minimum, slash, maximum, e.g. limits -2048 and 2047 give
                // the text "-2048/2047", which the manager then puts into the row.
                String szRange = String.Format( "{0}/{1}", nMinValue, nMaxValue );

                DVS510Mgr.UpdateLsvImageCtrlsRange( lsvImageControlItem, szRange );
            }
        }

        ////---------------------------------------------------------------------
        public void CreateViewPorts()
        {
            // Adds the viewport to the tab control and ties it to the screen output panel and to
            // the two callbacks below, so select and drag events in the viewport come back into
            // this control.
            try
            {
                tabControl.Controls.Add( mViewPort );
                mViewPort.settings.viewPort = mScreenOutput;
                // Selecting a window in the viewport calls SelectedControlProgram, which drops the
                // selection again at once; moving or sizing one calls ScreenUpdateProgram with the
                // new rectangle.
                mViewPort.settings.SelectedControlMethod = new SelectedControlDelegate( SelectedControlProgram );
                mViewPort.settings.ScreenUpdateMethod = new ScreenUpdateDelegate( ScreenUpdateProgram );

                //// Viewport settings so it can work by itself
                mViewPort.settings.controls = new Controls[] { new Controls(), new Controls() };
                // Entry 0 is the single-output window and entry 1 the PIP window;
                // SetViewportWindowReadOnly reads and writes them by these two indices, so the
                // order here has to stay as it is.
                mViewPort.settings.controls[0].control = btnOutput;
                // Both windows start read only; SetViewportWindowReadOnly later opens one of them
                // according to security level, PIP mode, freeze and video mute.
                mViewPort.settings.controls[0].readOnly = true;
                mViewPort.settings.controls[0].showText = true;
                mViewPort.settings.controls[1].control = btnPipWindow;
                mViewPort.settings.controls[1].readOnly = true;
                mViewPort.settings.controls[1].showText = true;
                // The screen size starts from globalResSize at scale 1; GetResolutionSizeAndScale
                // later replaces both through ResetViewPorts when the output resolution is known.
                mViewPort.settings.screenRes = new Point( globalResSize.X, globalResSize.Y );
                mViewPort.settings.screenScale = 1;
                // The reset applies the settings assigned above, so it has to come after every one
                // of them.
                mViewPort.ViewPortReset();
                
				mViewPort.BringToFront();
			}
			catch ( Exception ex )
			{
				LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
			}
		}

        ////---------------------------------------------------------------------
        private void SelectedControlProgram( Control cont )
        {
             // Clears the selection straight away, so a click on a viewport window does not leave
             // it selected; the passed control is not used.
             mViewPort.DropSelection();
        }
         
        ////---------------------------------------------------------------------
        private void ScreenUpdateProgram( Control cont, Rectangle rect )
        {
            try
            {
                // GetPosAndSizeFromControlText fills posAndSize from the control's text; any field
                // it leaves without a value is taken from the dragged rectangle below, so a value
                // from the text always wins over the rectangle.
                String szControlText = cont.Text;
                PosAndSize posAndSize = new PosAndSize();
                // A copy of the incoming rectangle; it is replaced by a rectangle in device units
                // before anything is sent.
                Rectangle currentRectangle = new Rectangle( rect.X, rect.Y, rect.Width, rect.Height );

                DVS510Mgr.GetPosAndSizeFromControlText( szControlText, posAndSize );

                // Each missing field falls back to the rectangle, e.g. text giving only a
                // horizontal position of 100 with rect (20, 30, 640, 480) yields 100, 30, 640,
                // 480; after these four checks every field has a value.
                if ( !posAndSize.nHPos.HasValue )
                {
                    posAndSize.nHPos = rect.X;
                }

                if ( !posAndSize.nVPos.HasValue )
                {
                    posAndSize.nVPos = rect.Y;
                }

                if ( !posAndSize.nHSize.HasValue )
                {
                    posAndSize.nHSize = rect.Width;
                }

                if ( !posAndSize.nVSize.HasValue )
                {
                    posAndSize.nVSize = rect.Height;
                } 

                // With no device data nothing is stored in the input and no command is sent,
                // although the parsing above has already run.
                if ( mDVS510Data != null )
                {
                    // These flags record which of the four fields pass the data object's range
                    // check and differ from the list view; only flagged fields are stored in the
                    // input and sent to the device.
                    bool bHPosUpdated = false;
                    bool bVPosUpdated = false;
                    bool bHSizeUpdated = false;
                    bool bVSizeUpdated = false;

                    // A field is taken only when the data object accepts it and it differs from
                    // the value the list view now shows, so repeated drag events with an unchanged
                    // value neither update the row nor send a command.
                    if (  posAndSize.nHPos.HasValue 
                       && mDVS510Data.IsValidHorizPos( posAndSize.nHPos.Value )  )
                    {
                        if(   GetLsvImageItemCurrentValue( CmdName.HorzPosition ) != posAndSize.nHPos
                           || posAndSize.nHPos.HasValue == false  )
                        {
                            UpdateLsvImageItem( CmdName.HorzPosition, posAndSize.nHPos.Value );
                            bHPosUpdated = true;
                        }
                    }

                    if (  posAndSize.nVPos.HasValue 
                       && mDVS510Data.IsValidSISVertPos( posAndSize.nVPos.Value )  )
                    {
                        if(   GetLsvImageItemCurrentValue( CmdName.VertPosition ) != posAndSize.nVPos 
                           || posAndSize.nVPos.HasValue == false  )
                        {
                            UpdateLsvImageItem( CmdName.VertPosition, posAndSize.nVPos.Value );
                            bVPosUpdated = true;
                        }
                    }

                    if (  posAndSize.nHSize.HasValue 
                       && mDVS510Data.IsValidHorizSize( posAndSize.nHSize.Value )  )
                    {
                        if(   GetLsvImageItemCurrentValue( CmdName.HorzSize ) != posAndSize.nHSize
                           || posAndSize.nHSize.HasValue == false  )
                        {
                            UpdateLsvImageItem( CmdName.HorzSize, posAndSize.nHSize.Value );
                            bHSizeUpdated = true;
                        }
                    }

                    if (  posAndSize.nVSize.HasValue 
                       && mDVS510Data.IsValidVertSize( posAndSize.nVSize.Value )  )
                    {
                        if(   GetLsvImageItemCurrentValue( CmdName.VertSize ) != posAndSize.nVSize
                           || posAndSize.nVSize.HasValue == false  )
                        {
                            UpdateLsvImageItem( CmdName.VertSize, posAndSize.nVSize.Value );
                            bVSizeUpdated = true;
                        }
                    }

                    // The selected input's stored geometry is written only for the output or PIP
                    // window, and only when the input number is valid and the input exists; the
                    // list view rows above are updated even when this block is skipped.
                    int nInput = mDVS510Data.SelectedInputNumber;

                    if (  cont.Equals( btnOutput )
                       || cont.Equals( btnPipWindow )  )
                    {
                        if (  IsValidInput( nInput )
                           && mDVS510Data.GetInput( nInput ) != null  )
                        {     
                            // Only flagged fields are copied, so a field that failed the range
                            // check or did not change keeps its stored value.
                            if ( bHPosUpdated )
                            {
                                 mDVS510Data.GetInput( nInput ).HorzPosition = posAndSize.nHPos.Value;
                            }

                            if ( bVPosUpdated )
                            {
                                 mDVS510Data.GetInput( nInput ).VertPosition = posAndSize.nVPos.Value;
                            }

                            if ( bHSizeUpdated )
                            {
                                 mDVS510Data.GetInput( nInput ).HorzSize = posAndSize.nHSize.Value;
                            }

                            if ( bVSizeUpdated )
                            {
                                 mDVS510Data.GetInput( nInput ).VertSize = posAndSize.nVSize.Value;
                            }
                        }
                    }

                    // The table carries one true entry per changed field, under the same keys
                    // SendPosSizeCommand looks for; when no field changed the table stays empty
                    // and nothing is sent.
                    Hashtable elementHash = new Hashtable();

                    if ( elementHash != null  )
                    {
                        if ( bHPosUpdated ) 
                        {
                            elementHash.Add( "hPosUpdated", bHPosUpdated );
                        }

                        if ( bVPosUpdated ) 
                        {
                            elementHash.Add( "vPosUpdated", bVPosUpdated );
                        }

                        if ( bHSizeUpdated ) 
                        {
                            elementHash.Add( "hSizeUpdated", bHSizeUpdated );
                        }

                        if ( bVSizeUpdated ) 
                        {
                            elementHash.Add( "vSizeUpdated", bVSizeUpdated );
                        }

                        if ( elementHash.Count > 0  )
                        {
                            // Positions are converted by ConvertWcpHVCenterToSIS before sending,
                            // while sizes go out unchanged; the values already stored in the input
                            // and the list view stay in the unconverted form.
                            int nSISHPos = DVS510Mgr.ConvertWcpHVCenterToSIS( posAndSize.nHPos.Value );
                            int nSISVPos = DVS510Mgr.ConvertWcpHVCenterToSIS( posAndSize.nVPos.Value );

                            // All four fields have values here because of the fallbacks above;
                            // SendPosSizeCommand picks out only the flagged ones.
                            currentRectangle = new Rectangle( nSISHPos, nSISVPos, posAndSize.nHSize.Value, posAndSize.nVSize.Value );

                            // Passes false for bBlock, which SendPosSizeCommand hands on unchanged
                            // to every command it raises.
                            SendPosSizeCommand( currentRectangle, elementHash, false );
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        ////Send All Position Commands and Size Commands at the same Time.
        private void SendPosSizeCommand( Rectangle rect, Hashtable elementHash, Boolean bBlock )
        {
            try
            {
                // Raises one Set command per flagged field, in the order horizontal position,
                // vertical position, horizontal size, vertical size, each with a one-element data
                // array holding the matching rectangle member.
                CmdType cmdType = CmdType.Set;

                // A null table sends nothing. A field is sent only when its key is present and its
                // value is true, so a key stored with false is skipped, and a value that is not a
                // bool ends in the catch below.
                if ( elementHash != null )
                {
                    object[] objData = null;

                    if (   elementHash.ContainsKey( "hPosUpdated" ) 
                        && ( bool )elementHash[ "hPosUpdated" ]  )
                    {
                        // X carries the horizontal position already converted by the caller; Y,
                        // Width and Height are used the same way for the other three commands.
                        objData = new object[] { rect.X };
                        RaiseOnCtrlCmdEvent( CmdName.HorzPosition, cmdType, objData, bBlock, false );
                    }

                    if (   elementHash.ContainsKey( "vPosUpdated" ) 
                        && ( bool )elementHash[ "vPosUpdated" ]  )
                    {
                        objData = new object[] { rect.Y };
                        RaiseOnCtrlCmdEvent( CmdName.VertPosition, cmdType, objData, bBlock, false );
                    }

                    if (   elementHash.ContainsKey( "hSizeUpdated" ) 
                        && ( bool )elementHash[ "hSizeUpdated" ]  )
                    {
                        objData = new object[] { rect.Width };
                        RaiseOnCtrlCmdEvent( CmdName.HorzSize, cmdType, objData, bBlock, false );
                    }

                    if (   elementHash.ContainsKey( "vSizeUpdated" ) 
                        && ( bool )elementHash[ "vSizeUpdated" ]  )
                    {
                        objData = new object[] { rect.Height };
                        RaiseOnCtrlCmdEvent( CmdName.VertSize, cmdType, objData, bBlock, false );
                    }
                }
            }
            catch ( Exception ex )
            {
                LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        public void GetResolutionSizeAndScale( int resolution )
        {
            try 
            {
                // Works on local copies first and writes globalResSize and globalResScale only
                // when the resolution is a key in DicOutputResolution, so an unknown resolution
                // leaves the globals and the viewport untouched.
                Point globalResSizeCurrent = new Point( globalResSize.X, globalResSize.Y );
                int globalResScaleCurrent = globalResScale;

                if ( DicOutputResolution.ContainsKey( resolution ) )
                {
                    {
                        // An entry with a zero width or height carries no fixed size, so the size
                        // is taken instead from the horizontal and vertical size of the input
                        // chosen by VidInputSelect.
                        if (   DicOutputResolution[ resolution ].Width    != 0 
                            && DicOutputResolution[ resolution ].Height   != 0
                          )
                        {
                            globalResSizeCurrent.X = DicOutputResolution[ resolution ].Width;
                            globalResSizeCurrent.Y = DicOutputResolution[ resolution ].Height;
                        }
                        else
                        {
                            globalResSizeCurrent.X = mDVS510Data.GetInput( mDVS510Data.VidInputSelect ).HorzSize;
                            globalResSizeCurrent.Y = mDVS510Data.GetInput( mDVS510Data.VidInputSelect ).VertSize;
                        }

                        // The scale follows whichever size was chosen, e.g. 1920 by 1080 gives
                        // 5.93 and 5.1 in GetResScale, so the scale is 6.
                        globalResScaleCurrent = GetResScale( globalResSizeCurrent.X, globalResSizeCurrent.Y );
                    }

                    globalResSize.X = globalResSizeCurrent.X;
                    globalResSize.Y = globalResSizeCurrent.Y;
                    globalResScale = globalResScaleCurrent;

                    // The viewport is reset to the new size and scale first and only then
                    // relocated under the presets group.
                    ResetViewPorts( globalResSize, globalResScale );
                    RelocateViewPorts();
                }
            }
            catch ( Exception ex )
            {
                LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        public static int GetResScale( int nWidth, int nHeight )
        {
            // Takes the larger of width over 360 and height over 240, each plus 0.6, rounded to
            // the nearest integer; e.g. 640 by 480 gives 2.38 and 2.6, so 3. For non-negative
            // sizes the result is at least 1, since 0 by 0 gives 0.6, which rounds to 1.
            int nResultScale = 0;

            try
            {
                const double MIN_RES_WIDTH          = 360;
                const double MIN_RES_HEIGHT         = 240;
                const double SCREEN_OUTPUT_DELTA    = 0.6;

                // The 0.6 offset pushes a ratio whose fraction is above 0.4 up to the next
                // integer, e.g. 360 by 240 gives 1.6 on both axes and a scale of 2 rather than 1.
                double nWidthScale = ( nWidth / MIN_RES_WIDTH ) + SCREEN_OUTPUT_DELTA;
                double nHeightScale = ( nHeight / MIN_RES_HEIGHT ) + SCREEN_OUTPUT_DELTA;
                nResultScale = ( int )Math.Round( Math.Max( nWidthScale, nHeightScale ) );
            }
            catch ( Exception ex )
            {
                System.Console.WriteLine( ex.Message + "\nMethod is : " + System.Reflection.MethodBase.GetCurrentMethod().Name );
            }

            return nResultScale;
        }

        ////---------------------------------------------------------------------
        private void SetControlsToOriginalLocation()
        {
            // Puts every group box and list view that AdjustDVSControlSize moves back to its
            // constant original position and height, and resets the label text. The resolution 2
            // branch there shrinks mGroupBoxIOControl relative to its current height, so restoring
            // the height here first keeps repeated adjustments from adding up.
            mGroupBoxIOControl.Location = new Point( GRP_IO_CONTROL_ORIG_X, GRPS_IO_IMG_VOLUME_ORIG_Y );
            mGroupBoxIOControl.Height = GRP_IO_CONTROL_ORIG_HEIGHT;
            grpImgControls.Location = new Point( grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y);
            grpAVMute.Location = new Point( grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y );
            groupBoxVolume.Location = new Point( groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y );
            groupBoxPicture.Location = new Point( groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y );
            groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT;
            lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT;
            lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT;
            lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT;
            grpUserPresets.Location = new Point( grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y );
            groupBoxInputPresets.Location = new Point( groupBoxInputPresets.Location.X, GRP_INPUT4_PRESETS_ORIG_Y );
            lblOutputView.Text = "Output View";
        }

        ////--------------------------------------------------------------------
        private void AdjustDVSControlSize( int nResolution )
        {
            //// Common adjustment.
            if ( nResolution == 13 )
            {
                // Each branch moves the group boxes down by an offset chosen from nResolution,
                // shrinks the list views and the picture group by about that amount and makes the
                // whole control that much taller than DVS_CONTROL_NORMAL_HEIGHT. Positions are set
                // from the original constants rather than from current values, so repeating a call
                // gives the same layout.
                mGroupBoxIOControl.Location = new Point( mGroupBoxIOControl.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 15 );
                grpImgControls.Location = new Point( grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 15 );
                grpAVMute.Location = new Point( grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y + 15 );
                groupBoxVolume.Location = new Point( groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 15 );
                groupBoxPicture.Location = new Point( groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y + 15 );
                lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT - 15;
                lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT - 15;
                lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT - 15;
                groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT - 15;

                this.Height = DVS_CONTROL_NORMAL_HEIGHT + 15;
            }
            else if ( nResolution == 14 )
            {
                // Resolution 14 uses the largest offset, e.g. the boxes move to their original Y
                // plus 55 and the list views lose 55 pixels of height.
                mGroupBoxIOControl.Location = new Point( mGroupBoxIOControl.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 55 );
                grpImgControls.Location = new Point( grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 55);
                grpAVMute.Location = new Point( grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y + 55 );
                groupBoxVolume.Location = new Point( groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 55 );
                groupBoxPicture.Location = new Point( groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y + 55 );
                lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT - 55;
                lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT - 55;
                lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT - 55;
                groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT - 55;

                this.Height = DVS_CONTROL_NORMAL_HEIGHT + 55;

            }
            else if ( nResolution == 2 )
            {
                // This is the only branch that changes mGroupBoxIOControl.Height, and it does so
                // relative to the current height, so each call with 2 takes another 5 pixels off
                // unless SetControlsToOriginalLocation has restored it first. That box also moves
                // 42 down while the others move 37.
                mGroupBoxIOControl.Height -= 5;
               
                mGroupBoxIOControl.Location = new Point( mGroupBoxIOControl.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 42 );
                grpImgControls.Location = new Point( grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 37 );
                grpAVMute.Location = new Point( grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y + 37 );
                groupBoxVolume.Location = new Point( groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 37 );
                groupBoxPicture.Location = new Point( groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y + 37 );
                lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT - 33;
                lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT - 33;
                lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT - 33;
                groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT - 34;

                this.Height = DVS_CONTROL_NORMAL_HEIGHT + 37;
            }
            else if (   nResolution == 16
                     || nResolution == 18
                     || nResolution == 19  )
            {
                // Resolutions 16, 18 and 19 share one 30 pixel offset for every moved box and
                // shrunk list.
                mGroupBoxIOControl.Location = new Point( mGroupBoxIOControl.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 30 );
                grpImgControls.Location = new Point( grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 30 );
                grpAVMute.Location = new Point( grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y + 30 );
                groupBoxVolume.Location = new Point( groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 30);
                groupBoxPicture.Location = new Point( groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y + 30 );
                lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT - 30;
                lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT - 30;
                lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT - 30;
                groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT - 30;

                this.Height = DVS_CONTROL_NORMAL_HEIGHT + 30;
            }
            else
            {
                // Any value not named above, including unknown ones, gets the 10 pixel offset.
                mGroupBoxIOControl.Location = new Point( mGroupBoxIOControl.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 10 );
                grpImgControls.Location = new Point( grpImgControls.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 10 );
                grpAVMute.Location = new Point( grpAVMute.Location.X, GRP_AVMUTE_ORIG_Y + 10 );
                groupBoxVolume.Location = new Point( groupBoxVolume.Location.X, GRPS_IO_IMG_VOLUME_ORIG_Y + 10 );
                groupBoxPicture.Location = new Point( groupBoxPicture.Location.X, GRP_PICTURE_ORIG_Y + 10 );
                lsvImageControls.Height = LSV_IMG_CTRLS_ORIG_HEIGHT - 10;
                lsvImageZoomPan.Height = LSV_ZOOM_PAN_ORIG_HEIGHT - 10;
                lsvInpSettings.Height = LSV_INPUT_SETTINGS_ORIG_HEIGHT - 10;
                groupBoxPicture.Height = GRP_PICTURE_ORIG_HEIGHT - 10;

                this.Height = DVS_CONTROL_NORMAL_HEIGHT + 10;
            }         

            //// User Presets.
            if ( mDVS510Data != null )
            {
                // The presets groups are placed from the stored SelectedOutput.Resol, not from
                // nResolution, so they follow the output setting held in the data even if a
                // different value is passed in. Values 2 and 14 move both groups 3 below their
                // original Y.
                if (   mDVS510Data.SelectedOutput.Resol == 2 
                    || mDVS510Data.SelectedOutput.Resol == 14 )
                {
                    grpUserPresets.Location = new Point( grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y + 3 );
                    groupBoxInputPresets.Location = new Point( groupBoxInputPresets.Location.X, GRP_INPUT4_PRESETS_ORIG_Y + 3 );
                }         
            }

            if ( mDVS510Data != null )
            {
                // Values 6, 13 and 15 move both presets groups 10 above their original Y.
                if (  mDVS510Data.SelectedOutput.Resol == 6
                   || mDVS510Data.SelectedOutput.Resol == 13
                   || mDVS510Data.SelectedOutput.Resol == 15  )
                {
                    grpUserPresets.Location = new Point( grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y - 10 );
                    groupBoxInputPresets.Location = new Point( groupBoxInputPresets.Location.X, GRP_INPUT4_PRESETS_ORIG_Y - 10 );
                }         
            }

            if ( mDVS510Data != null )
            {
                // Values 1, 3, 8, 11 and 20 move both presets groups 8 above their original Y.
                if (   mDVS510Data.SelectedOutput.Resol == 1
                    || mDVS510Data.SelectedOutput.Resol == 3
                    || mDVS510Data.SelectedOutput.Resol == 8
                    || mDVS510Data.SelectedOutput.Resol == 11
                    || mDVS510Data.SelectedOutput.Resol == 20  )
                {
                    grpUserPresets.Location = new Point( grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y - 8 );
                    groupBoxInputPresets.Location = new Point( groupBoxInputPresets.Location.X, GRP_INPUT4_PRESETS_ORIG_Y - 8 );
                }         
            }

            // Value 24 moves both groups 8 below their original Y. The four value sets do not
            // overlap, so at most one block applies; any other value leaves the presets groups
            // wherever they were before this call.
            if ( mDVS510Data != null && mDVS510Data.SelectedOutput.Resol == 24 )
            {
                grpUserPresets.Location = new Point( grpUserPresets.Location.X, GRP_USER_PRESETS_ORIG_Y + 8 );
                groupBoxInputPresets.Location = new Point( groupBoxInputPresets.Location.X, GRP_INPUT4_PRESETS_ORIG_Y + 8 );
            }
        }

        ////--------------------------------------------------------------------
        private void ResetViewPorts( Point resSize, int resScale )
		{
			try
			{
				// Applies a new screen size and scale to the viewport; as in CreateViewPorts, both
				// settings are assigned before ViewPortReset so the reset uses them.
				mViewPort.settings.screenRes = new Point( resSize.X, resSize.Y );
				mViewPort.settings.screenScale = resScale; 
				mViewPort.ViewPortReset();
			}
			catch ( Exception ex )
			{
				LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
			}
		}

        ////---------------------------------------------------------------------
		private void UpdateViewPort( Control contrl )
		{
            try
            {
                // Does the reverse of ScreenUpdateProgram: it copies the selected input's stored
                // geometry into rectControl, which keeps its value between calls, and pushes it to
                // the viewport only when something differs.
                bool bHPosUpdated = false;
                bool bVPosUpdated = false;
                bool bHSizeUpdated = false;
                bool bVSizeUpdated = false;

                if ( mDVS510Data != null && contrl != null )
                {
                    int nInput = mDVS510Data.SelectedInputNumber;

					string szNewTag = String.Empty;

                    // The tag names the PIP input when PipMode passes IsValidInput, and otherwise
                    // the selected input, e.g. PipMode 3, if 3 is a valid input, gives "PIP Input
                    // 3", and no valid PIP mode with input 2 selected gives "Input 2".
                    if ( IsValidInput( mDVS510Data.PipMode ) )
                    {
                        szNewTag = String.Format( "PIP Input {0}", mDVS510Data.PipMode );
                    }
                    else
                    {
                        szNewTag = String.Format( "Input {0}", nInput );
                    }

					if ( contrl != null )
					{
						if (  contrl.Equals( btnOutput ) 
						   || contrl.Equals( btnPipWindow )  )
						{
							if ( IsValidInput( nInput )  )
							{
								// Each field is compared with what rectControl last held, not with
								// the list view, so only real changes since the last push raise a
								// flag.
								if ( rectControl.X != mDVS510Data.GetInput( nInput ).HorzPosition )
								{
									rectControl.X = mDVS510Data.GetInput( nInput ).HorzPosition;
									bHPosUpdated = true;
								}

								if ( rectControl.Y != mDVS510Data.GetInput( nInput ).VertPosition )
								{
									rectControl.Y = mDVS510Data.GetInput( nInput ).VertPosition;
									bVPosUpdated = true;
								}

								if ( rectControl.Width != mDVS510Data.GetInput( nInput ).HorzSize )
								{
									rectControl.Width = mDVS510Data.GetInput( nInput ).HorzSize;
									bHSizeUpdated = true;
								}

								if ( rectControl.Height != mDVS510Data.GetInput( nInput ).VertSize )
								{
									rectControl.Height = mDVS510Data.GetInput( nInput ).VertSize;
									bVSizeUpdated = true;
								}

								// A change of tag alone, such as switching between PIP and single
								// input while the geometry stays the same, is also enough to push
								// an update to the viewport.
								if (   bHPosUpdated
								    || bVPosUpdated
								    || bHSizeUpdated
								    || bVSizeUpdated
								    || szNewTag != ( string )contrl.Tag  )
								{
									contrl.Tag = szNewTag;

                                    //// Update the ViewPort to the rectangle window.
									mViewPort.ControlUpdate( contrl, rectControl, false );
									mViewPort.SelectControl( contrl, false );
								}
							}
						}
					}
                }
            }
            catch ( Exception ex )
            {
                LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        private void DVSControl_Load( object sender, EventArgs e )
        {
            // Fills DicOutputResolution from the output file for PartNumber and then lists its
            // entries in the combo box; the dictionary has to be filled first because
            // LoadResolutionComboBox reads it.
            try
            {
                ////Show hide menu items
                ShowHideMenu( true );

                ////Default setting
                DVS510Mgr.LoadOutputXMLFile( PartNumber, DicOutputResolution );
                LoadResolutionComboBox( DicOutputResolution );
            }
            catch ( Exception ex )
            {
                LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        private void LoadResolutionComboBox( Dictionary<int, OutputResolutionAndRate> dicOutputResolution )
        {
            try
            {
                // Rebuilds the combo list from the dictionary's values in enumeration order,
                // clearing old items first; with a null combo box or dictionary nothing changes.
                if (   comboResolution != null
                    && dicOutputResolution != null  )
                {
                    comboResolution.Items.Clear();

                    foreach ( KeyValuePair<int, OutputResolutionAndRate> item in dicOutputResolution )
                    {
                        comboResolution.Items.Add( item.Value );
                    }

                    // The current output resolution is preselected only when it is a key. The
                    // check and lookup read the DicOutputResolution member rather than the
                    // parameter; from DVSControl_Load both are the same dictionary, so the
                    // selected item is one of the items just added.
                    if (   mDVS510Data != null
                        &&   DicOutputResolution.ContainsKey( mDVS510Data.SelectedOutput.Resol )
                      )
                    {
                        comboResolution.SelectedItem = DicOutputResolution[ mDVS510Data.SelectedOutput.Resol ];
                    }
                }
            }
            catch ( Exception ex )
            {
                LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////--------------------------------------------------------------------
        private void EnableDisableControls()
        {
            try
            {
                // When called off the UI thread, the method re-enters itself on the UI thread
                // through Control.Invoke, which waits until that call finishes; the body below
                // therefore only ever runs on the UI thread.
                if ( this.InvokeRequired  )
                {
                    EnableDisableControlsCallback d = new EnableDisableControlsCallback( EnableDisableControls );
                    this.Invoke( d );
                }
                else if ( mDVS510Data != null )
                {
                    // With no selected input the list view values are left as they were, but the
                    // enable states below are still set.
                    DVS510Input Input = SelectedInput();

                    if ( Input != null )
                    {
                        //// Show/Hide PAN controls based on Zoom state.
                        ShowHidePanControls( Input.Zoom );

                        //// Color.
                        if (  Input.IsColorSupported() )
                        {
                            UpdateLsvImageItem( CmdName.Color, Input.Color );
                        }
                        else
                        {
                            //// Color not supported for current input, so clear the setting.
                            UpdateLsvImageItem( CmdName.Color, -5000 );
                        }

                        //// Tint.
                        if ( Input.IsTintSupported() )
                        {
                            UpdateLsvImageItem( CmdName.Tint, Input.Tint );
                        }
                        else
                        {
                            //// Tint not supported for current input, so clear the setting.
                            UpdateLsvImageItem( CmdName.Tint, -5000 );
                        }

                        //// General Image controls.
                        UpdateLsvImageItem( CmdName.Contrast, Input.Contrast );
                        UpdateLsvImageItem( CmdName.Brightness, Input.Brightness );
                        UpdateLsvImageItem( CmdName.Detail, Input.Detail );

                        //// Position/Size.
                        UpdateLsvImageItem( CmdName.HorzPosition, Input.HorzPosition );
                        // These position and size rows are the ones ScreenUpdateProgram compares
                        // against, so refreshing them from the input here means a later drag to
                        // the same values sends no command.
                        UpdateLsvImageItem( CmdName.VertPosition, Input.VertPosition );
                        UpdateLsvImageItem( CmdName.HorzSize, Input.HorzSize );
                        UpdateLsvImageItem( CmdName.VertSize, Input.VertSize );
                    }

                    // Editing controls are enabled only at admin level; any other level, user
                    // included, sees them disabled.
                    btnSaveUserPreset.Enabled = IsAdmin();
                    btnSaveInputPreset.Enabled = IsAdmin();
                    grpImgControls.Enabled = IsAdmin();
                    btnAutoImage.Enabled = IsAdmin();
                    grpOutputConfig.Enabled = IsAdmin();
                    grpTestPattern.Enabled = IsAdmin();
                    grpPipAudioFollow.Enabled = IsAdmin();
                    lsvAdvancedVideoSettings.Enabled = IsAdmin();
                    lsvAdvancedAudioSettings.Enabled = IsAdmin();
                    lsvAdvancedSettings.Enabled = IsAdmin();
                    mDataGridViewIOConfig.Enabled = IsAdmin();

                    //// Enable/Disable PIP controls.
                    EnableDisablePicAndPipControls();
                    EnableDisableAspectRatio();
                }
            }
            catch ( Exception ex )
            {
                LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        private void EnableDisablePicAndPipControls()
        {
            try
            {
                // In PIP mode the PIP window button shows and the output button hides, and the
                // reverse outside PIP mode, so exactly one of the two viewport windows is visible
                // at a time.
                if ( mDVS510Data != null)
                {
                    //// Pip.
                    radioPIPOff.Enabled = mDVS510Data.IsPipMode;
                    btnPIPSwap.Enabled = mDVS510Data.IsPipMode;
                    btnPipWindow.Visible = mDVS510Data.IsPipMode;
                    btnOutput.Visible = !mDVS510Data.IsPipMode;

                    comboInputPreset.Enabled = !mDVS510Data.IsPipMode;

                    DVS510Input Input = SelectedInput();

                    if ( Input != null )
                    {
                        // The three image list views are enabled only when there is a selected
                        // input, freeze and video mute are both 0, and the level is admin; with no
                        // selected input their enabled state is left unchanged.
                        lsvInpSettings.Enabled = lsvImageControls.Enabled = lsvImageZoomPan.Enabled =
                            ( mDVS510Data.Freeze == 0 && mDVS510Data.VidMute == 0 && IsAdmin() );
                    }
                }
            }
            catch ( Exception ex )
            {
                LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        private void ShowOrHideAudioControls( Boolean bShow )
        {
            try
            {
                // Shows or hides the audio controls per bShow, but everything from mSelAV onward
                // runs for either value: the selection is forced to video, the audio-video
                // selector group is hidden and the I/O controls shift left.
                groupBoxVolume.Visible = bShow;
                mButtonSelectAudio.Visible = bShow;

                checkMuteAudio.Visible = bShow;

                // Hiding also drops the fourth grid column (index 3) and narrows the grid by that
                // column's width, read before the column is hidden; with three or fewer columns
                // the grid and the audio labels are left alone. Showing does not bring the column
                // back in this method.
                if (   !bShow 
                    && mDataGridViewIOConfig.Columns.Count > 3 )
                {
                    int resetWidth = mDataGridViewIOConfig.Columns[ 3 ].Width;
                    mDataGridViewIOConfig.Columns[ 3 ].Visible = false;
                    // The width is taken from the original constant rather than the current width,
                    // so calling this again does not keep narrowing the grid.
                    mDataGridViewIOConfig.Width = DATA_GRID_VIEW_INPUT_CONFIG_ORIG_WIDTH - resetWidth;
                    mDataGridViewIOConfig.Location = new Point( 70, mDataGridViewIOConfig.Location.Y );

                    lblAudioLevelNote.Visible = false;
                    lblCurrentAudioInput.Visible = false;
                    grpInputConfiguration.Height = GRP_INPUT_CONFIGURATION_ORIG_HEIGHT - lblAudioLevelNote.Height;
                }

                grpPipAudioFollow.Visible = bShow;

                mSelAV = SelAV.Video;
                mButtonSelectBoth.Visible = false;
                mButtonSelectVideo.BackColor = Colors.video;
                mButtonSelectVideo.Location = new Point( 12, 43 );
                checkMuteVideo.Location = new Point( 18, 30 );

                grpSelectAV.Visible = false;
                mGroupBoxInputs.Text = "Video Input";
                // Every shift uses the selector group's width minus 15, e.g. with grpSelectAV 100
                // wide the I/O box becomes 85 narrower than its original width and the inputs and
                // PIP groups sit 85 left of their original X.
                mGroupBoxIOControl.Width = GRP_IO_CONTROL_ORIG_WIDTH - grpSelectAV.Width + 15;
                mGroupBoxInputs.Location = new Point( GRP_INPUTS_ORIG_X - grpSelectAV.Width + 15, mGroupBoxInputs.Location.Y );
                grpPipControls.Location = new Point( GRP_PIP_CTRLS_ORIG_X - grpSelectAV.Width + 15, grpPipControls.Location.Y );

                grpImgControls.Location = new Point( 590, grpImgControls.Location.Y );
                grpAVMute.Location = new Point( 590, grpAVMute.Location.Y );
            }
            catch ( Exception ex )
            {
                LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        private void RelocateViewPorts()
        {
            try
            {
                // Centres the screen output across mGroupBoxIOControl's width, e.g. a box at X 10
                // and 600 wide with a 400 wide screen gives X 110, and places it 10 below the user
                // presets group. It relies on grpUserPresets already having its final position.
                Point viewportLocation = mGroupBoxIOControl.Location;

                int xLocation   = ( mGroupBoxIOControl.Width - mScreenOutput.Width ) / 2;
                viewportLocation.X += xLocation;
                viewportLocation.Y = grpUserPresets.Location.Y + 10;

                mScreenOutput.Location = viewportLocation;

                // The label sits its own height plus 5 above the screen output, at the same X.
                viewportLocation.Y -= lblOutputView.Height + 5;
                lblOutputView.Location = viewportLocation;

                // The viewport is laid over the screen output at the same location so drags line
                // up with the drawn output.
                mViewPort.Location = mScreenOutput.Location;

                //// Refresh the form in order to draw the group control border.
                this.Refresh(); 
            }
            catch ( Exception ex )
            {
                 LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        private void SetViewportWindowReadOnly()
        {
            try
            {
                // Like EnableDisableControls, the method re-enters itself on the UI thread through
                // Invoke when called from another thread.
                if ( this.InvokeRequired )
                {
                    SetReadOnlyCallback d = new SetReadOnlyCallback( SetViewportWindowReadOnly );
                    this.Invoke( d );
                } 
                else
                {
                    ////  Make sure the viewport doesn't have an active control.
                    mViewPort.DropSelection();

                    // Entry 1 is the PIP window and entry 0 the output window, matching the order
                    // set up in CreateViewPorts.
                    mViewPort.settings.controls[ 1 ].readOnly =  IsPIPWindowReadOnly();
                    mViewPort.settings.controls[ 0 ].readOnly =  IsInputWindowReadOnly();

                    //// The else part deselects the window, e.g. when there is 
                    //// no valid input.
                    if ( IsValidInput( mDVS510Data.SelectedInputNumber ) )
                    {
                        // The selected output window is selected again only when there is a valid
                        // input; otherwise both windows are forced read only, overriding the
                        // values just computed.
                        mViewPort.SelectControl( SelectedViewportOutputWindow, true );
                    }
                    else
                    {
                         mViewPort.settings.controls[ 0 ].readOnly = true;
                         mViewPort.settings.controls[ 1 ].readOnly = true;
                    }
                }
            }
            catch ( Exception ex )
            {
                 LogException( ex.Message, System.Reflection.MethodBase.GetCurrentMethod().Name );
            }
        }

        ////---------------------------------------------------------------------
        private Boolean IsPIPWindowReadOnly()
        {
            // The PIP window is read only at user level, outside PIP mode, or when freeze or video
            // mute equals 1.
            return ( IsUser() || !mDVS510Data.IsPipMode || mDVS510Data.Freeze == 1  || mDVS510Data.VidMute == 1 );
        }

        ////---------------------------------------------------------------------
        private Boolean IsInputWindowReadOnly()
        {
            // The same rule with PIP mode reversed, so when the level is not user and neither
            // freeze nor video mute is 1, exactly one of the two windows is editable.
            return ( IsUser() || mDVS510Data.IsPipMode || mDVS510Data.Freeze == 1 || mDVS510Data.VidMute == 1 );
        }

        ////--------------------------------------------------------------------
        private bool IsAdmin()
        {
            // Compares the numeric security level with the enum value; a level that is neither
            // admin nor user makes both checks false, which leaves the viewport windows open
            // according to the mode rules but keeps the admin-only controls disabled.
            return SecurityLevel == ( int )( EnumSecurityLevel.Admin );
        }

        ////--------------------------------------------------------------------
        private bool IsUser()
        {
            return SecurityLevel == ( int )( EnumSecurityLevel.User );
        }
	}
}
