/*
 * Attaches a tooltip to one control and, while it is shown, cycles its body image through up to
 * three bitmaps once a second. The constructor fills the tooltip info and image list and registers
 * it with the SuperTooltip. BeforeTooltipDisplay starts a timer only for this control and only
 * when images exist. Each tick advances _imgIndex and repaints the tooltip, and TooltipClosed
 * stops and disposes the timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Mitero.Library.Components
{
    public class SuperToolTipAnimator
    {
        private Timer? _t;
        private int _imgIndex;
        private List<Bitmap> _imgs = new List<Bitmap>();
        private Control? _ctl;
        private SuperTooltipInfo _stti = new SuperTooltipInfo();
        private SuperTooltip? _stt;

        public SuperToolTipAnimator(SuperTooltip stt, Control ctl, string headerText, string bodyText, string footerText, Bitmap img0, Bitmap? img1, Bitmap? img2)
        {
            _ctl = ctl;
            _stt = stt;
            _stt.BeforeTooltipDisplay += _stt_BeforeTooltipDisplay;
            _stt.TooltipClosed += _stt_TooltipClosed;
            // A null or empty text leaves the matching info property unset.
            if (headerText != null && headerText.Length > 0)
            {
                _stti.HeaderText = headerText;
            }
            if (bodyText != null && bodyText.Length > 0)
            {
                _stti.BodyText = bodyText;
            }
            if (footerText != null && footerText.Length > 0)
            {
                _stti.FooterText = footerText;
            }
            if (img0 != null)
            {
                _imgs.Add(img0);
                // img1 and img2 are added only when img0 is given, and img2 can be added without
                // img1.
                if (img1 != null)
                {
                    _imgs.Add(img1);
                }
                if (img2 != null)
                {
                    _imgs.Add(img2);
                }
                // _imgIndex is still 0 here, so the first image is shown first.
                _stti.BodyImage = _imgs[_imgIndex];                              
            }
            _stt.SetSuperTooltip(ctl, _stti);
        }

        private void _stt_TooltipClosed(object sender, EventArgs e)
        {
            if (_t != null)
            {
                _t.Stop();
                _t.Dispose();
            }
        }

        private void _stt_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
        {
            if (e.Source == _ctl)
            {
                if (_imgs.Count > 0)
                {
                    _t = new Timer();
                    _t.Tick += _t_Tick;
                    _t.Interval = 1000;
                    _t.Start();
                }
            }
        }

        private void _t_Tick(object sender, EventArgs e)
        {
            // Wraps around: with three images the index goes 0, 1, 2, 0.
            if (_imgIndex < _imgs.Count - 1)
            {
                _imgIndex++;
            }
            else
            {
                _imgIndex = 0;
            }
            _stt.SuperTooltipControl.BodyImage = _imgs[_imgIndex];
            _stt.SuperTooltipControl.Invalidate();
        }
    }


}
