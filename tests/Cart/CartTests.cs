/*
 * Hosts the cart view that CartExample's controller builds inside a shown 1024 by 600 form. The
 * view works over an order and an Access database that CartExample creates in a fresh temporary
 * folder. xUnit builds a new instance for each test, so every test starts from its own order,
 * theme, form and database, and Dispose releases the form and database afterwards. Tests find rows
 * by walking the whole control tree for CartItem controls that carry a job, then read a row's
 * parts by control name. Any change a test makes to the theme or the database must come before
 * Open, which creates the controller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using fenvavik.iDesk;
using fenvavik.iDesk.MoreProducts.Controls;
using fenvavik.OrderModel;
using fenvavik.utils.Database;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Fenvavik.Tests.Cart
{
    /// <summary>The cart control hosted as the example hosts it, in a shown Form.</summary>
    public class CartTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name gives each instance its own folder, so the database files of
        /// different tests do not meet.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "cart-" + Guid.NewGuid().ToString("N"));
        readonly AccessDatabase database;
        /// <summary>
        /// The tests read this same order after acting on the view, so the controller's changes to
        /// its jobs show up here.
        /// </summary>
        readonly Order order = CartExample.CreateOrder();
        /// <summary>
        /// Kept as a field so a test can set image paths on it before Open and compare the view's
        /// colors with it afterwards.
        /// </summary>
        readonly iDeskMoreProductsAppearanceNew theme = new iDeskMoreProductsAppearanceNew();
        readonly Form host = new Form { ClientSize = new Size(1024, 600) };
        /// <summary>
        /// Stays null until Open runs, and Row and the event tests depend on it.
        /// </summary>
        iDeskMoreProductsControllerNew controller;

        public CartTests()
        {
            // The folder must exist before CartExample creates the database inside it.
            Directory.CreateDirectory(folder);
            database = CartExample.CreateDatabase(folder);
        }

        iDeskMoreProductsNew Open()
        {
            // Each call builds a new controller over the shared order and theme, and every test
            // calls Open at most once, after its setup.
            controller = CartExample.CreateController(database, order, theme);
            controller.Control.Dock = DockStyle.Fill;
            host.Controls.Add(controller.Control);
            host.Show();
            // Lets the form process the messages queued by Show before the caller's first assert.
            Application.DoEvents();
            return (iDeskMoreProductsNew)controller.Control;
        }

        public void Dispose()
        {
            // Disposing the form also disposes the cart control it holds.
            host.Dispose();
            ((IDisposable)database).Dispose();
        }

        /// <summary>
        /// Depth-first, with each parent before its children, so it finds rows however deeply they
        /// are nested.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        CartItem Row(ulong jobID)
        {
            // First throws when no row has this job id, which turns a missing row into a failed
            // test, and rows without a Job are skipped.
            return All(controller.Control).OfType<CartItem>().First(r => r.Job != null && r.Job.JobID == jobID);
        }

        static T Part<T>(CartItem row, string name) where T : Control
        {
            // Searches only the row's direct children. Find returns an empty array for an absent
            // name, so indexing [0] throws and a wrong name fails the test.
            return (T)row.Controls.Find(name, false)[0];
        }

        static void Hover(Control control)
        {
            // OnMouseHover is protected, so reflection calls it. It raises MouseHover on this
            // thread as a real hover would, which lets the caller read the help text right after.
            typeof(Control).GetMethod("OnMouseHover", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ShowsOneRowPerJobWithTotalsTextsAndTheme()
        {
            iDeskMoreProductsNew view = Open();

            CartItem[] rows = All(view).OfType<CartItem>().Where(r => r.Job != null).ToArray();
            Assert.Equal(new ulong[] { 1, 2, 3 }, rows.Select(r => r.Job.JobID).OrderBy(id => id));
            Assert.True(rows.All(r => r.Visible));
            // Rows stack from the top with a 5-pixel gap: row 2 starts at row 1's Bottom plus 5,
            // and row 3 at row 2's Bottom plus 5.
            Assert.Equal(new[] { 0, Row(1).Bottom + 5, Row(2).Bottom + 5 }, new[] { Row(1).Top, Row(2).Top, Row(3).Top });
            // The total is 4.80 for row 1 (24 prints at 0.20), plus 25.00 for row 2, plus the
            // remaining 16.00 for row 3.
            Assert.Equal("Total price: 45.80 €", view.lblCartTotalSummary.Text);
            Assert.Equal("25.00 €", Part<UltraLabel>(Row(2), "lbTotalPrice").Text);
            Assert.Equal("0.20 €", Part<UltraLabel>(Row(1), "lbItemPrice").Text);
            Assert.Equal("20 pages", Part<UltraLabel>(Row(2), "lbNumOfPages").Text);
            Assert.Equal(Color.Red, Part<UltraLabel>(Row(3), "lbDescription").Appearance.ForeColor);
            Assert.True(Part<Control>(Row(3), "btnJobError").Visible);
            Assert.Equal("Finish order", view.btnEndOrder.Text);
            Assert.Equal("Choose one of the options", view.lbUserInfo.Text);
            Assert.Equal(theme.AppBackgroundColor.getColor(), view.BackColor);
            Assert.Equal(theme.AppSectionTitleTextColor.getColor(), view.lbProductList.ForeColor);
            Assert.Equal("Product list", view.lbProductList.Text);
            using (Bitmap title = new Bitmap(view.lbProductList.Width, view.lbProductList.Height))
            {
                view.lbProductList.DrawToBitmap(title, new Rectangle(Point.Empty, title.Size));
                // Passes if at least one pixel has a blue value more than 100 above its red value,
                // meaning some clearly blue ink was painted in the title.
                Assert.Contains(Enumerable.Range(0, title.Width * title.Height).Select(i => title.GetPixel(i % title.Width, i / title.Width)), ink => ink.B - ink.R > 100);
            }
            // Before the album row's image is checked, this makes sure the image file is present
            // in the output folder.
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "images", "common", "album.png")));
            Assert.NotNull(Part<UltraPictureBox>(Row(2), "pbImage").Image);
        }

        [Fact]
        public void ScreenButtonsReachTheHost()
        {
            iDeskMoreProductsNew view = Open();
            List<string> heard = new List<string>();
            // The handlers are attached to the controller, not to the buttons, so this checks that
            // the view forwards each click to the controller's event.
            controller.ButtonRight1 += delegate { heard.Add("next"); };
            controller.ButtonRight2 += delegate { heard.Add("previous"); };
            controller.AddMoreClick += delegate { heard.Add("add"); };
            controller.AddSavedClick += delegate { heard.Add("saved"); };
            controller.EmptyCartClick += delegate { heard.Add("empty"); };

            foreach (Button button in new Button[] { view.ButtonRight1, view.ButtonRight2, view.btnAddMoreProducts, view.btnAddSavedProducts, view.btnEmptyCart })
                button.PerformClick();

            // Each PerformClick raises its event synchronously, so heard follows the order of the
            // button array.
            Assert.Equal(new[] { "next", "previous", "add", "saved", "empty" }, heard);
        }

        [Fact]
        public void ReadOnlyAndAddButtonTogglesHideWhatTheyHide()
        {
            iDeskMoreProductsNew view = Open();
            // The edit button shows before the switch, so the later False marks a change.
            Assert.True(Part<Control>(Row(2), "btnEditJob").Visible);

            controller.ReadOnly = true;
            // The order is assigned again after ReadOnly is set, and the row checks below read the
            // state after that assignment.
            controller.Order = order;

            Assert.False(view.btnAddMoreProducts.Visible || view.btnAddSavedProducts.Visible || view.ButtonRight2.Visible);
            Assert.True(view.ButtonRight1.Visible && view.btnEmptyCart.Visible);
            Assert.False(Part<Control>(Row(2), "btnEditJob").Visible);

            controller.ReadOnly = false;
            // With read-only off, turning off only saved products leaves add-more reported as
            // visible, so the two toggles act on their own.
            controller.AddSavedProducts = false;
            Assert.True(controller.AddMoreProductsVisible);
            Assert.False(view.btnAddSavedProducts.Visible);
        }

        [Fact]
        public void HoverShowsWhatEachPartDoes()
        {
            iDeskMoreProductsNew view = Open();

            // Each hovered part sets its own help text. Hovering the main panel brings back the
            // default text seen when the view opens.
            Hover(view.btnAddMoreProducts);
            Assert.Equal("Add more products to your order", view.lbUserInfo.Text);
            Hover(view.btnEndOrder);
            Assert.Equal("Finish the order and go on to payment", view.lbUserInfo.Text);
            Hover(view.lbProductList);
            Assert.Equal("Products in your cart", view.lbUserInfo.Text);
            Hover(view.pnlMainPanel);
            Assert.Equal("Choose one of the options", view.lbUserInfo.Text);
        }

        [Fact]
        public void WithoutADictionaryTheSpanishTextsStay()
        {
            // Built without CartExample or the host form, with null as the second argument.
            // Localize then leaves the built-in Spanish texts in place, and the test disposes this
            // controller itself because Dispose does not know about it.
            iDeskMoreProductsControllerNew plain = new iDeskMoreProductsControllerNew(folder, null, theme, "{0:0.00} €", new iDeskMessageBoxControllerNew());
            plain.Localize();
            iDeskMoreProductsNew view = (iDeskMoreProductsNew)plain.Control;

            Assert.Equal("Finalizar pedido", view.btnEndOrder.Text);
            Assert.Equal("Anterior", view.ButtonRight2.Text);
            plain.Dispose();
        }

        [Fact]
        public void EachNavigationButtonGetsItsOwnThemeImage()
        {
            // The two images differ in size, 40 by 24 and 30 by 20, so each button's image size
            // shows which file it received.
            string next = Path.Combine(folder, "next.png"), previous = Path.Combine(folder, "previous.png");
            new Bitmap(40, 24).Save(next);
            new Bitmap(30, 20).Save(previous);
            // Set on the theme before Open, which hands the theme to the new controller.
            theme.AppBtnStyle1Image_NextRight = next;
            theme.AppBtnStyle1Image_PreviousLeft = previous;

            iDeskMoreProductsNew view = Open();

            Assert.Equal(new Size(40, 24), ((Image)view.ButtonRight1.Appearance.Image).Size);
            Assert.Equal(new Size(30, 20), ((Image)view.ButtonRight2.Appearance.Image).Size);
        }

        [Fact]
        public void ChangingAQuantityRepricesTheJobFromItsPriceList()
        {
            iDeskMoreProductsNew view = Open();
            CartItem album = Row(2);

            // At quantity 3 the price list gives 22.00 each, so 66.00. The order total becomes
            // 4.80 + 66.00 + 16.00 = 86.80.
            Part<UltraNumericEditor>(album, "numJobQuantity").Value = 3;

            // JobList[1] is the job in row 2, and the repriced amount is written back into the
            // shared order.
            Assert.Equal(3, order.JobList[1].JobQuantity);
            Assert.Equal(66.00, order.JobList[1].JobPriceAmount, 2);
            Assert.Equal("22.00 €", Part<UltraLabel>(album, "lbItemPrice").Text);
            Assert.Equal("66.00 €", Part<UltraLabel>(album, "lbTotalPrice").Text);
            Assert.Equal("Total price: 86.80 €", view.lblCartTotalSummary.Text);

            // At quantity 2 the list gives 25.00 each, so 50.00, which shows the unit price
            // depends on the quantity.
            Part<UltraNumericEditor>(album, "numJobQuantity").Value = 2;
            Assert.Equal(50.00, order.JobList[1].JobPriceAmount, 2);
        }

        [Fact]
        public void WithoutAPriceListTheJobKeepsItsUnitPrice()
        {
            // Removes the price rows for product MUG before Open, so row 3 has no list to reprice
            // from.
            database.Execute("DELETE FROM Precios WHERE CodigoProducto = @p0", "MUG");
            iDeskMoreProductsNew view = Open();

            // The job keeps its unit price of 8.00, so 5 × 8.00 = 40.00 and the total becomes 4.80
            // + 25.00 + 40.00 = 69.80.
            Part<UltraNumericEditor>(Row(3), "numJobQuantity").Value = 5;

            Assert.Equal(40.00, order.JobList[2].JobPriceAmount, 2);
            Assert.Equal("Total price: 69.80 €", view.lblCartTotalSummary.Text);
        }

        [Fact]
        public void PrintQuantitiesAreNotEditable()
        {
            Open();
            UltraNumericEditor prints = Part<UltraNumericEditor>(Row(1), "numJobQuantity");

            Assert.True(prints.ReadOnly);
            Assert.Equal(24, (int)prints.Value);
            Assert.False(Part<Control>(Row(1), "btnEditJob").Visible);
            // Even a value set from code leaves the job amount at 24 × 0.20 = 4.80.
            prints.Value = 30;
            Assert.Equal(4.80, order.JobList[0].JobPriceAmount, 2);
        }

        [Fact]
        public void DeleteAsksAndOnlyOkHidesTheRowAndDropsTheTotal()
        {
            iDeskMoreProductsNew view = Open();
            Button delete = Part<Button>(Row(3), "btnDeleteJob");

            string asked = null;
            // Dialogs.Run answers the confirmation box that delete opens. This handler reads the
            // box's message control and presses cancel, so nothing changes.
            Dialogs.Run(() => delete.PerformClick(), f => { asked = f.Controls.Find("message", true)[0].Text; Dialogs.Click(f, "btnCancel"); });
            Assert.Equal("Delete this job?", asked);
            Assert.True(Row(3).Visible);
            Assert.Equal(2, order.JobList[2].StatusID);
            Assert.Equal("Total price: 45.80 €", view.lblCartTotalSummary.Text);

            // Accepting hides row 3, moves StatusID from 2 to 5 and takes 16.00 out of the total:
            // 45.80 − 16.00 = 29.80. The job stays in JobList, and only its status changes.
            Dialogs.Run(() => delete.PerformClick(), f => Dialogs.Click(f, "btnAccept"));
            Assert.False(Row(3).Visible);
            Assert.Equal(5, order.JobList[2].StatusID);
            Assert.Equal("Total price: 29.80 €", view.lblCartTotalSummary.Text);
        }

        [Fact]
        public void ANewOrderReplacesTheRowsTheirImagesAndTheTotal()
        {
            iDeskMoreProductsNew view = Open();
            // Kept so the test can check that replacing the order releases this image.
            Image image = (Image)Part<UltraPictureBox>(Row(2), "pbImage").Image;

            controller.Order = new Order { JobList = new fenvavik.OrderModel.Job[0] };

            // A disposed GDI+ image throws ArgumentException when its Width is read, which is how
            // the test sees the old image was released.
            Assert.Throws<ArgumentException>(() => image.Width);
            Assert.Empty(All(view).OfType<CartItem>().Where(r => r.Job != null));
            Assert.Equal("Total price: 0.00 €", view.lblCartTotalSummary.Text);
        }

        [Fact]
        public void EditingAnAlbumReachesTheHostWithTheJob()
        {
            Open();
            ulong edited = 0;
            // The event hands over the job id rather than the row, and row 2's job has id 2.
            controller.EditJobClick += (sender, jobID) => edited = jobID;

            Part<Button>(Row(2), "btnEditJob").PerformClick();

            Assert.Equal(2ul, edited);
        }

        [Fact]
        public void UpsellOffersTheAlbumOfAPrintWithinItsLimits()
        {
            Open();
            ulong job = 0;
            string album = null;
            controller.UpsellingClick += (sender, jobID, offered) => { job = jobID; album = offered.CodigoProducto; };
            Assert.True(Part<Control>(Row(1), "btnUpselling").Visible);
            // A row with the upsell button is 82 pixels tall, and without it 50, as the next test
            // checks.
            Assert.Equal(82, Row(1).Height);

            Part<Button>(Row(1), "btnUpselling").PerformClick();

            Assert.Equal(1ul, job);
            Assert.Equal("ALB20", album);
        }

        [Theory]
        [InlineData(19, true)]
        [InlineData(41, true)]
        [InlineData(24, false)]
        public void NoUpsellOutsideTheLimitsOrWithoutTheAlbum(int frames, bool albumInDatabase)
        {
            order.JobList[0].FramesJobList = new string[frames];
            // 19 and 41 frames are tried with the album present, and 24 with the Albumes table
            // emptied. The count check below makes sure the two limit cases fail because of the
            // frame count, not because the album is missing.
            if (!albumInDatabase)
                database.Execute("DELETE FROM Albumes");
            else
                Assert.Equal(1, database.Query("SELECT * FROM Albumes").Rows.Count);

            Open();

            Assert.False(Part<Control>(Row(1), "btnUpselling").Visible);
            Assert.Equal(50, Row(1).Height);
        }
    }
}
