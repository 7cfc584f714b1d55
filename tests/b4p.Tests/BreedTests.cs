/*
 * Drives the breed screens through App and checks what they show. Each test starts its own
 * program, taps controls by their htControls keys, reads texts and grid cells on the UI thread,
 * and disposes the App to end the program. ByName, Cell and Rows are the shared steps for the name
 * list on form4 and its grid __main_table1, whose rows follow the grid's current filter and sort.
 */
using System.Windows.Forms;
using Xunit;

namespace b4p.Tests
{
    public class BreedTests
    {
        /// <summary>
        /// Taps past the splash with menu26, then opens the name list; the caller must dispose the
        /// returned App.
        /// </summary>
        private static App ByName()
        {
            App app = new App();
            app.Click("__main_menu26");
            app.Click("__main_imagebutton1");
            return app;
        }

        /// <summary>
        /// Reads a cell as the grid shows it, so row counts through the current filter and sort;
        /// the cast assumes a text column.
        /// </summary>
        private static string Cell(App app, int row, string column)
        {
            return app.Get(() => (string)((DataGridView)app["__main_table1"]).Rows[row].Cells[column].Value);
        }

        /// <summary>
        /// AllowUserToAddRows is off, so no empty new-row line is counted.
        /// </summary>
        private static int Rows(App app)
        {
            return app.Get(() => ((DataGridView)app["__main_table1"]).Rows.Count);
        }

        [Fact]
        public void ByNameListsAllBreedsAndFiltersAndSortsThem()
        {
            using (App app = ByName())
            {
                Assert.Equal("By Name (23)", app.Text("__main_form4"));
                Assert.Equal("Airedale Terrier", Cell(app, 0, "Breed"));
                Assert.Equal("Yorkshire Terrier", Cell(app, 22, "Breed"));
                // Each entry is a filter button, the caption it gives and the first breed then
                // shown. The four ranges hold 7 + 8 + 4 + 4 = 23 breeds, and the last button
                // removes the filter.
                string[][] filters =
                {
                    new[] { "__main_imagebutton12", "Filter: A-B (7)", "Airedale Terrier" }, new[] { "__main_imagebutton15", "Filter: C-G (8)", "Chihuahua" },
                    new[] { "__main_imagebutton19", "Filter: H-R (4)", "Labrador Retriever" }, new[] { "__main_imagebutton20", "Filter: S-Y (4)", "Scottish Terrier" },
                    new[] { "__main_imagebutton21", "By Name (23)", "Airedale Terrier" },
                };
                foreach (string[] filter in filters)
                {
                    app.Click(filter[0]);
                    Assert.Equal(filter[1], app.Text("__main_form4"));
                    Assert.Equal(filter[2], Cell(app, 0, "Breed"));
                }
                Assert.Equal(23, Rows(app));
                // Group order puts Herding first and Working last, and size order puts L before S,
                // so both sort ascending by text.
                app.Click("__main_imagebutton17");
                Assert.Equal("Herding", Cell(app, 0, "Group"));
                Assert.Equal("Working", Cell(app, 22, "Group"));
                app.Click("__main_imagebutton18");
                Assert.Equal("L", Cell(app, 0, "Size"));
                Assert.Equal("S", Cell(app, 22, "Size"));
                app.Click("__main_imagebutton16");
                Assert.Equal("Airedale Terrier", Cell(app, 0, "Breed"));
            }
        }

        [Fact]
        public void PickingABreedShowsItsCard()
        {
            using (App app = ByName())
            {
                // Taps the first cell of row 2, which is Beagle in name order; this raises
                // selectionchanged and opens the card on form10.
                app.PickRow("__main_table1", 2);
                Assert.True(app.Visible("__main_form10"));
                // CEnhancedLabel paints each \n\r as one line break, while the description box
                // keeps \r\n.
                Assert.Equal("Beagle\n\rGroup: Hound\n\rSize: Small", app.Text("__main_label16"));
                Assert.Equal("Merry scent hound with a strong nose.\r\nHappy in a pack and loud when on a trail.\r\n", app.Text("__main_textbox4"));
                Assert.NotNull(app.Get(() => ((PictureBox)app["__main_image4"]).Image));
                app.Click("__main_menu16");
                app.PickRow("__main_table1", 14);
                Assert.Equal("Greyhound\n\rGroup: Hound\n\rSize: Large", app.Text("__main_label16"));
                // Greyhound has no description, so Beagle's text must not be left behind.
                Assert.Equal("", app.Text("__main_textbox4"));
            }
        }

        [Fact]
        public void GroupTilesOpenTheGalleryInPagesOfSix()
        {
            using (App app = new App())
            {
                app.Click("__main_menu26");
                app.Click("__main_imagebutton2");
                app.Click("__main_ib1");
                Assert.True(app.Visible("__main_form5"));
                // The caption is the group followed by page/pages; the slots are l1..l6 with their
                // images i1..i6.
                Assert.Equal("Sporting (1/2)", app.Text("__main_form5"));
                Assert.StartsWith("Brittany", app.Text("__main_l1"));
                Assert.StartsWith("Labrador Retriever", app.Text("__main_l6"));
                // imagebutton5 steps back and imagebutton6 forward; neither goes past the first or
                // last page.
                app.Click("__main_imagebutton5");
                Assert.Equal("Sporting (1/2)", app.Text("__main_form5"));
                app.Click("__main_imagebutton6");
                Assert.Equal("Sporting (2/2)", app.Text("__main_form5"));
                Assert.StartsWith("Vizsla", app.Text("__main_l1"));
                // Page 2 holds only one breed, so slot 2 is hidden and its label blank.
                Assert.True(app.Visible("__main_i1"));
                Assert.False(app.Visible("__main_i2"));
                Assert.Equal("", app.Text("__main_l2"));
                app.Click("__main_imagebutton6");
                Assert.Equal("Sporting (2/2)", app.Text("__main_form5"));
                app.Click("__main_i1");
                Assert.StartsWith("Vizsla\n\rGroup: Sporting", app.Text("__main_label16"));
                // Closing the card returns to the gallery still on page 2; menu32 later closes the
                // gallery.
                app.Click("__main_menu16");
                app.Click("__main_imagebutton5");
                Assert.Equal("Sporting (1/2)", app.Text("__main_form5"));
                app.Click("__main_menu32");
                app.Click("__main_ib2");
                Assert.Equal("Hound (1/1)", app.Text("__main_form5"));
                app.Click("__main_i2");
                Assert.StartsWith("Beagle\n\r", app.Text("__main_label16"));
            }
        }

        [Fact]
        public void SizeTilesOpenTheGalleryForThatSize()
        {
            using (App app = new App())
            {
                app.Click("__main_menu26");
                app.Click("__main_imagebutton3");
                app.Click("__main_imagebutton9");
                Assert.Equal("Small (1/2)", app.Text("__main_form5"));
                Assert.StartsWith("Beagle", app.Text("__main_l1"));
                app.Click("__main_menu32");
                app.Click("__main_imagebutton10");
                Assert.Equal("Medium (1/2)", app.Text("__main_form5"));
                app.Click("__main_menu32");
                app.Click("__main_imagebutton11");
                // One page with slot 6 filled means there are exactly six large breeds.
                Assert.Equal("Large (1/1)", app.Text("__main_form5"));
                Assert.True(app.Visible("__main_i6"));
            }
        }

        [Fact]
        public void GroupInfoShowsTheChosenGroup()
        {
            using (App app = new App())
            {
                app.Click("__main_menu26");
                app.Click("__main_imagebutton2");
                app.Click("__main_ib9");
                Assert.True(app.Visible("__main_form6"));
                Assert.Equal("Sporting", app.Text("__main_combobox1"));
                Assert.Equal("Dogs bred to help hunters find and retrieve game.\r\nActive and alert; they need regular exercise.\r\n", app.Text("__main_textbox1"));
                Assert.NotNull(app.Get(() => ((PictureBox)app["__main_image1"]).Image));
                // Setting SelectedIndex raises the combo's selectionchanged event as a user pick
                // would, so the text follows the third group.
                app.Do(() => ((ComboBox)app["__main_combobox1"]).SelectedIndex = 2);
                Assert.StartsWith("Dogs bred to guard, pull carts", app.Text("__main_textbox1"));
            }
        }

        [Fact]
        public void SearchFiltersTheListByKeyword()
        {
            using (App app = new App())
            {
                app.Click("__main_menu26");
                app.Click("__main_imagebutton27");
                // Type delivers each character as a window message, so keypress handlers run.
                app.Type("__main_textbox5", "Golden");
                app.Click("__main_imagebutton25");
                Assert.False(app.Visible("__main_form11"));
                Assert.True(app.Visible("__main_form4"));
                // Without radiobtn2 the keyword is shown as a prefix, 'Golden..'.
                Assert.Equal("Filter: 'Golden..' (1)", app.Text("__main_form4"));
                Assert.Equal("Golden Retriever", Cell(app, 0, "Breed"));

                app.Click("__main_menu7");
                // Setting Checked raises no Click, so the search must read the button's state when
                // it runs; both Retriever breeds match only because the keyword may sit inside the
                // name.
                app.Do(() => ((RadioButton)app["__main_radiobtn2"]).Checked = true);
                app.Do(() => ((TextBox)app["__main_textbox5"]).Clear());
                app.Type("__main_textbox5", "Retriev");
                app.Click("__main_imagebutton25");
                Assert.Equal("Filter: '..Retriev..' (2)", app.Text("__main_form4"));
                Assert.Equal(2, Rows(app));

                app.Click("__main_menu7");
                // Leaving the search with menu21 removes the filter, and all 23 rows return.
                app.Click("__main_menu21");
                Assert.False(app.Visible("__main_form11"));
                Assert.Equal(23, Rows(app));
            }
        }

        [Fact]
        public void ASearchThatFindsNothingOffersRetryOrCancel()
        {
            using (App app = new App())
            {
                app.Click("__main_menu26");
                app.Click("__main_imagebutton27");
                app.Type("__main_textbox5", "zzz");
                // Later is needed because the tap opens a modal message box that Do would wait on;
                // Answer finds the box and presses the button.
                app.Later(() => app.Click("__main_imagebutton25"));
                Assert.Contains("No records found", app.Answer("Retry"));
                // The handler resumes only after the box closes, so the test polls for Retry's
                // effect.
                App.Until(() => app.Text("__main_textbox5") == "");
                Assert.True(app.Visible("__main_form11"));
                app.Type("__main_textbox5", "zzz");
                app.Later(() => app.Click("__main_imagebutton25"));
                // Cancel closes the search without showing the list.
                app.Answer("Cancel");
                App.Until(() => !app.Visible("__main_form11"));
                Assert.False(app.Visible("__main_form4"));
            }
        }
    }
}
