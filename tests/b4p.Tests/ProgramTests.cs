/*
 * Checks the program's navigation, menus, text boxes and age calculator by tapping through App.
 * Tests run one at a time: App looks up the program's forms and message boxes in the process-wide
 * Application.OpenForms, and one test moves a data file that the others read. Each test disposes
 * its App, which closes the main form if the program is still running.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace b4p.Tests
{
    public class ProgramTests
    {
        [Theory]
        [InlineData("__main_menu26")]
        [InlineData("__main_form3")]
        [InlineData("__main_image3")]
        public void SplashShowsOverTheMainMenuAndClosesOnStartOrATap(string tapped)
        {
            using (App app = new App())
            {
                // The splash form3 starts shown over the main menu form1. The menu item, the form
                // itself and its image must each hide only the splash.
                Assert.True(app.Visible("__main_form1"));
                Assert.True(app.Visible("__main_form3"));
                app.Click(tapped);
                Assert.False(app.Visible("__main_form3"));
                Assert.True(app.Visible("__main_form1"));
            }
        }

        [Theory]
        [InlineData("__main_imagebutton1", "__main_form4", "By Name (23)")]
        [InlineData("__main_imagebutton2", "__main_form2", "Breeds by Group")]
        [InlineData("__main_imagebutton3", "__main_form8", "Breeds by Size")]
        [InlineData("__main_imagebutton27", "__main_form11", "Search")]
        [InlineData("__main_imagebutton4", "__main_form9", "Hints")]
        [InlineData("__main_imagebutton7", "__main_form12", "Dog Age Calculator")]
        public void EachMainMenuButtonOpensItsScreen(string button, string form, string title)
        {
            using (App app = new App())
            {
                // menu26 first takes the splash away; then each button must open a screen with
                // that title.
                app.Click("__main_menu26");
                app.Click(button);
                Assert.True(app.Visible(form));
                Assert.Equal(title, app.Text(form));
            }
        }

        [Fact]
        public void AboutOpensFromTheMenuOfEveryForm()
        {
            string[][] abouts =
            {
                new[] { "__main_menu28" }, new[] { "__main_menu26", "__main_menu22" }, new[] { "__main_imagebutton4", "__main_menu11" },
                new[] { "__main_imagebutton27", "__main_menu42" }, new[] { "__main_imagebutton2", "__main_menu5" },
                new[] { "__main_ib1", "__main_menu34" }, new[] { "__main_ib9", "__main_menu39" }, new[] { "__main_imagebutton3", "__main_menu53" },
                new[] { "__main_ib8", "__main_i1", "__main_menu17" }, new[] { "__main_imagebutton7", "__main_menu23" },
            };
            using (App app = new App())
            {
                // Screens opened by earlier entries stay open, so each entry starts where the
                // previous one left off. Tap calls the handler directly, so a control on a covered
                // form still responds.
                foreach (string[] taps in abouts)
                {
                    foreach (string tap in taps) app.Click(tap);
                    // The last tap of the entry names the failing case.
                    Assert.True(app.Visible("__main_form7"), taps[taps.Length - 1]);
                    Assert.StartsWith("Copyright 2010", app.Text("__main_textbox2"));
                    app.Click("__main_menu46");
                    Assert.False(app.Visible("__main_form7"));
                }
            }
        }

        [Fact]
        public void HintsAndAboutTextCannotBeTypedOver()
        {
            using (App app = new App())
            {
                app.Click("__main_menu26");
                app.Click("__main_imagebutton4");
                string hints = app.Text("__main_textbox3");
                Assert.StartsWith("   1. When the puppy is eating", hints);
                // Type passes each key through the box's WndProc, so the same handling as for a
                // real key decides whether Hints and About stay unchanged; the search box must
                // still accept text.
                app.Type("__main_textbox3", "xyz");
                Assert.Equal(hints, app.Text("__main_textbox3"));
                app.Click("__main_menu11");
                string about = app.Text("__main_textbox2");
                app.Type("__main_textbox2", "xyz");
                Assert.Equal(about, app.Text("__main_textbox2"));
                app.Click("__main_imagebutton27");
                app.Type("__main_textbox5", "xyz");
                Assert.Equal("xyz", app.Text("__main_textbox5"));
            }
        }

        [Fact]
        public void AgeCalculatorGivesHumanYears()
        {
            using (App app = new App())
            {
                app.Click("__main_menu26");
                app.Click("__main_imagebutton7");
                Assert.Equal("SMALL", app.Text("__main_combobox2"));
                Assert.Equal("2 MONTHS", app.Text("__main_combobox3"));
                app.Click("__main_imagebutton8");
                Assert.Equal("2", app.Text("__main_label22"));
                Pick(app, 2, 10);
                Assert.Equal("42", app.Text("__main_label22"));
                Pick(app, 3, 19);
                Assert.Equal("108", app.Text("__main_label22"));
                Pick(app, 1, 8);
                Assert.Equal("29", app.Text("__main_label22"));
            }
        }

        /// <summary>
        /// Setting SelectedIndex raises each combo's selectionchanged event before the tap computes
        /// label22 from both choices.
        /// </summary>
        private static void Pick(App app, int size, int age)
        {
            app.Do(() => ((ComboBox)app["__main_combobox2"]).SelectedIndex = size);
            app.Do(() => ((ComboBox)app["__main_combobox3"]).SelectedIndex = age);
            app.Click("__main_imagebutton8");
        }

        [Fact]
        public void BackHidesEveryScreenAndTheSameButtonOpensItAgain()
        {
            // Each entry is an opening tap, the form and its back menu item. Opening twice checks
            // that close only hides, so the same form shows again. Controls on hidden forms, such
            // as ib9, still respond because Tap ignores visibility.
            string[][] screens =
            {
                new[] { "__main_imagebutton1", "__main_form4", "__main_menu8" }, new[] { "__main_imagebutton2", "__main_form2", "__main_menu3" },
                new[] { "__main_imagebutton3", "__main_form8", "__main_menu52" }, new[] { "__main_imagebutton27", "__main_form11", "__main_menu21" },
                new[] { "__main_imagebutton4", "__main_form9", "__main_menu14" }, new[] { "__main_imagebutton7", "__main_form12", "__main_menu10" },
                new[] { "__main_menu22", "__main_form7", "__main_menu46" }, new[] { "__main_ib9", "__main_form6", "__main_menu37" },
                new[] { "__main_ib2", "__main_form5", "__main_menu32" }, new[] { "__main_i1", "__main_form10", "__main_menu16" },
            };
            using (App app = new App())
            {
                app.Click("__main_menu26");
                foreach (string[] screen in screens)
                {
                    for (int time = 0; time < 2; time++)
                    {
                        app.Click(screen[0]);
                        Assert.True(app.Visible(screen[1]), screen[1]);
                        app.Click(screen[2]);
                        Assert.False(app.Visible(screen[1]), screen[1]);
                    }
                }
                // Every back item leaves the main menu showing.
                Assert.True(app.Visible("__main_form1"));
            }
        }

        [Theory]
        [InlineData("__main_menu30")]
        [InlineData("__main_menu26 __main_menu1")]
        [InlineData("__main_menu22 __main_menu50")]
        [InlineData("__main_imagebutton4 __main_menu13")]
        [InlineData("__main_imagebutton27 __main_menu44")]
        [InlineData("__main_imagebutton2 __main_menu6")]
        [InlineData("__main_imagebutton2 __main_ib1 __main_menu36")]
        [InlineData("__main_imagebutton2 __main_ib9 __main_menu41")]
        [InlineData("__main_imagebutton3 __main_menu55")]
        [InlineData("__main_imagebutton3 __main_imagebutton9 __main_i1 __main_menu19")]
        [InlineData("__main_imagebutton7 __main_menu31")]
        public void ExitFromAFormsMenuEndsTheProgram(string taps)
        {
            using (App app = new App())
            {
                // Each case taps its way to one form and ends with that form's Exit item. Ended
                // waits for the program's thread, which returns once the main form has closed.
                foreach (string tap in taps.Split(' ')) app.Click(tap);
                Assert.True(app.Ended());
            }
        }

        [Theory]
        [InlineData("No", true)]
        [InlineData("Yes", false)]
        public void AFailingHandlerAsksWhetherToContinue(string answer, bool ends)
        {
            // Moves a picture beside the program's assembly aside so that showing row 2's card
            // fails. The finally block puts it back even when an assertion fails, because later
            // tests need the file.
            string picture = Path.Combine(Path.GetDirectoryName(typeof(Dbasic.b4p).Assembly.Location), "breeds", "8.jpg");
            File.Move(picture, picture + ".away");
            try
            {
                using (App app = new App())
                {
                    app.Click("__main_menu26");
                    app.Click("__main_imagebutton1");
                    // Later is needed because the error box is modal and Do would wait on it.
                    app.PickRow("__main_table1", 2, true);
                    string shown = app.Answer(answer);
                    Assert.Contains("An error occurred on sub __main_showcard.", shown);
                    Assert.Contains("Continue?", shown);
                    // Answering No must end the program. After Yes it keeps running, so waiting
                    // one second is enough to see that it has not ended.
                    Assert.Equal(ends, app.Ended(ends ? 20 : 1));
                }
            }
            finally
            {
                File.Move(picture + ".away", picture);
            }
        }
    }
}
