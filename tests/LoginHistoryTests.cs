/*
 * Checks the login history that the main window keeps in its combo boxes and password list and
 * saves under the LoginData registry key read by Stored. Login fills the fields and then records
 * them with SetUserHis. Picking an entry in any one list fills all four fields from the same
 * history position. The tests cover trimming, switching saving off, the fifty-entry limit and
 * clearing.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SQLGeneration.Tests
{
    public class LoginHistoryTests
    {
        static void Login(Harness h, string db, string user, string password, string server)
        {
            h.Login(db, user, password, server);
            h.Call("SetUserHis");
        }

        static RegistryKey Stored()
        {
            return Registry.LocalMachine.OpenSubKey(@"Software\SQLGenerationPostGres\LoginData");
        }

        [Fact]
        public void HistoryFillsTheFieldsAndIsKeptOnlyWhileSavingIsOn()
        {
            using (Harness h = new Harness())
            {
                Login(h, "db1", "u1", "p1", "10.0.0.1");
                Login(h, "db2", "u2", "p2", "10.0.0.2");
                // The newest login is put first, so db2 sits at index 0 and db1 at index 1.
                Assert.Equal("db2", h.Get<ComboBox>("DataBasename").Items[0]);
                // Selecting index 1 in the user, database or server list fills all four fields
                // from that same entry.
                h.Get<ComboBox>("UserName").SelectedIndex = 1;
                Assert.Equal("db1/u1/p1/10.0.0.1", h.LoginFields);
                h.Get<ComboBox>("DataBasename").SelectedIndex = 0;
                Assert.Equal("db2/u2/p2/10.0.0.2", h.LoginFields);
                h.Get<ComboBox>("m_ServerIP").SelectedIndex = 1;
                Assert.Equal("db1/u1/p1/10.0.0.1", h.LoginFields);

                // menuItem17_Click cuts the history down to the current entry, u2. After closing,
                // the stored password value is not the plain p2, yet reopening gives p2 back in
                // PassWordHis.
                h.Call("menuItem17_Click");
                Assert.Equal("u2", Assert.Single(h.Get<ComboBox>("UserName").Items));
                Assert.Single(h.Get<ComboBox>("m_ServerIP").Items);
                h.Form.Close();
                Assert.NotEqual("p2", Stored().GetValue("PassWard0"));
                h.Open();
                Assert.Equal("u2", Assert.Single(h.Get<ComboBox>("UserName").Items));
                Assert.Equal("p2", h.Get<System.Collections.ArrayList>("PassWordHis")[0]);

                // menuItem16_Click turns saving off. That choice survives a restart while the
                // history does not, so the user list comes back empty.
                h.Call("menuItem16_Click");
                Assert.False(h.Get<MenuItem>("menuItem16").Checked);
                h.Form.Close();
                h.Open();
                Assert.False(h.Get<MenuItem>("menuItem16").Checked);
                Assert.Empty(h.Get<ComboBox>("UserName").Items);
            }
        }

        [Fact]
        public void SetUserHisKeepsFiftyAndSkipsAPairItHas()
        {
            using (Harness h = new Harness())
            {
                // 51 logins with distinct users and servers: the lists keep the newest 50, so u0
                // and s0 drop off and u1 and s1 end up last, at index 49.
                for (int i = 0; i < 51; i++)
                {
                    Login(h, "db", "u" + i, "p", "s" + i);
                }
                // A login with the same database and user as an existing entry adds nothing, even
                // with a new password and server, and u50 stays first.
                Login(h, "db", "u50", "other", "other");
                ComboBox users = h.Get<ComboBox>("UserName");
                Assert.Equal(50, users.Items.Count);
                Assert.Equal("u50", users.Items[0]);
                Assert.Equal("u1", users.Items[49]);
                Assert.Equal(50, h.Get<ComboBox>("m_ServerIP").Items.Count);
                Assert.Equal(50, h.Get<System.Collections.ArrayList>("PassWordHis").Count);
                Assert.Equal("s1", h.Get<ComboBox>("m_ServerIP").Items[49]);
            }
        }

        [Fact]
        public void ClearEmptiesTheListsAndTheStoredHistory()
        {
            using (Harness h = new Harness())
            {
                // Clearing before the first login starts from an empty store, so one login and a
                // close leave a stored count of 1.
                h.Call("menuItem18_Click");
                Login(h, "db1", "u1", "p1", "10.0.0.1");
                h.Form.Close();
                Assert.Equal(1, Stored().GetValue("DataBaseNameNum"));
                h.Open();
                // Clearing with an entry present empties the three lists, the password list and
                // each named registry value, the current ones included. A later login still fills
                // the fields from index 0.
                h.Call("menuItem18_Click");
                foreach (string list in new[] { "DataBasename", "UserName", "m_ServerIP" })
                {
                    Assert.Empty(h.Get<ComboBox>(list).Items);
                }
                Assert.Empty(h.Get<System.Collections.ArrayList>("PassWordHis"));
                foreach (string value in new[] { "DataBaseNameNum", "DataBasename0", "UserID0", "PassWard0", "ServerIP0", "CurrentUserID", "CurrentServerIP" })
                {
                    Assert.Null(Stored().GetValue(value));
                }
                Login(h, "db2", "u2", "p2", "10.0.0.2");
                h.Get<ComboBox>("m_ServerIP").SelectedIndex = 0;
                Assert.Equal("db2/u2/p2/10.0.0.2", h.LoginFields);
            }
        }
    }
}
