using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace GalviVik.Skin
{
    public class BitmapRegion
    {
        //생성자

        public BitmapRegion()
        {
        }

        //Bitmap 을 입력받아 영역을 만드는 메서드
        public static void CreateControlRegion(Control control, Bitmap bitmap, Color bgcolor)
        {
            if (control == null || bitmap == null)
                return;


            //크기 설정
            control.Width = bitmap.Width;
            control.Height = bitmap.Height;


            //Form 인 경우
            if (control is Form)
            {
                Form form = (Form)control;
                form.Width += 15;
                form.Height += 35;

                // FormBorderStyle 을 None로 세팅
                form.FormBorderStyle = FormBorderStyle.None;

                // BackgroundImage 를 bitmap 이미지를 표시하도록 함
                form.BackgroundImage = bitmap;

                // GraphicsPath 를 구한다.~

                GraphicsPath gp;
                if (bgcolor.IsEmpty)
                    gp = CalculateControlGraphicsPath(bitmap);
                else
                    gp = CalculateControlGraphicsPath(bitmap, bgcolor);

                // Region 에 표시
                form.Region = new Region(gp);

            }
            //Button 인경우
            else if (control is Button)
            {
                Button button = (Button)control;

                button.Text = "";
                button.Cursor = Cursors.Hand;
                // BackgroundImage 를 bitmap 이미지를 표시하도록 함
                button.BackgroundImage = bitmap;

                // GraphicsPath 를 구한다.
                GraphicsPath gp;
                if (bgcolor.IsEmpty)
                    gp = CalculateControlGraphicsPath(bitmap);
                else
                    gp = CalculateControlGraphicsPath(bitmap, bgcolor);
                // Region 에 표시
                button.Region = new Region(gp);

            }

            // Panel 과 같이 내부 텍스트가 없는 Control 인 경우
            else if (control is Panel)
            {
                Panel panel = (Panel)control;

                panel.Text = "";

                // BackgroundImage 를 bitmap 이미지를 표시하도록 함
                panel.BackgroundImage = bitmap;


                // GraphicsPath 를 구한다.
                GraphicsPath gp;
                gp = CalculateControlGraphicsPath(bitmap);
                panel.Region = new Region(gp);

            }

        }


        //입력되는 Bitmap 의 첫 Pixel 을 기준으로 영역을 계산하여 리턴한다.
        public static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            Color bgcolor = bitmap.GetPixel(0, 0);
            return CalculateControlGraphicsPath(bitmap, bgcolor);
        }

        //입력되는 Bitmap 과 background 로 사용될 Color 를 기준으로 영역을 계산하여 리턴한다.
        public static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap, Color colorTransparent)
        {
            GraphicsPath gp = new GraphicsPath();
            int regionBegin = 0;

            for (int y = 0; y < bitmap.Height; y++)
            {
                regionBegin = 0;

                for (int x = 0; x < bitmap.Width; x++)
                {
                    if (bitmap.GetPixel(x, y) != colorTransparent)
                    {
                        regionBegin = x;

                        // find the rigth end of the scan-line for image map
                        int regionEnd = x;

                        for (regionEnd = regionBegin; regionEnd < bitmap.Width; regionEnd++)
                        {
                            if (bitmap.GetPixel(regionEnd, y) == colorTransparent)
                                break;
                        }

                        // add the region to the collection
                        gp.AddRectangle(new Rectangle(regionBegin, y, regionEnd - regionBegin, 1));

                        // continue scanning this scan-line after the end of the region
                        x = regionEnd;
                    }
                }

            }

            return gp;

        }

    }
}
