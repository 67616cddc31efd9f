// Stand-in for the game's web service (web_service/index.php?action=NAME), which cannot be had here:
// an HttpListener on 127.0.0.1, a free port, state in memory. Replies are JSON, response_code 400 on
// success. Started in-process by the example and the tests; WebConstantUrl reads its address from
// GAME_SERVER_URL.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Web;
using LitJson;

namespace GameServer
{
    public class Player
    {
        public string id, name;
        public int coins = 100000, gold;
    }

    public class Table
    {
        public string id, type;
        public int boot, pot;
        public string[] seats = { "0", "0", "0", "0", "0" };
        public Dictionary<string, int[]> cards = new Dictionary<string, int[]>();

        public IEnumerable<string> seated { get { return seats.Where(s => s != "0"); } }
    }

    public class Server
    {
        readonly HttpListener listener = new HttpListener();
        readonly System.Random deck = new System.Random(1);
        int guests, virtuals, tables;
        public readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
        public readonly List<Table> tableList = new List<Table>();
        /// <summary>Each request as it came: action, then the posted fields.</summary>
        public readonly List<KeyValuePair<string, NameValueCollection>> requests = new List<KeyValuePair<string, NameValueCollection>>();

        /// <summary>The value for GAME_SERVER_URL.</summary>
        public string url { get; private set; }

        public static Server Start()
        {
            var server = new Server();
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.listener.Start();
            server.url = "http://127.0.0.1:" + port + "/web_service/index.php?action=";
            server.listener.BeginGetContext(server.Serve, null);
            return server;
        }

        public void Stop() { listener.Close(); }

        void Serve(IAsyncResult pending)
        {
            HttpListenerContext context;
            try { context = listener.EndGetContext(pending); }
            catch (Exception) { return; }
            listener.BeginGetContext(Serve, null);
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            string reply;
            lock (this)
            {
                string action = context.Request.QueryString["action"] ?? "";
                NameValueCollection form = HttpUtility.ParseQueryString(body);
                requests.Add(new KeyValuePair<string, NameValueCollection>(action, form));
                try { reply = JsonMapper.ToJson(Answer(action, form)); }
                catch (Exception) { reply = JsonMapper.ToJson(Code(500)); }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static Dictionary<string, object> Code(int code) { return new Dictionary<string, object> { { "response_code", code } }; }

        Player Find(string id) { return id != null && players.TryGetValue(id, out Player p) ? p : null; }

        Table FindTable(string id) { return tableList.Find(t => t.id == id); }

        Player NewPlayer(string id, string name) { return players[id] = new Player { id = id, name = name }; }

        Table NewTable(string type, int boot)
        {
            var table = new Table { id = "" + ++tables, type = type, boot = boot };
            tableList.Add(table);
            return table;
        }

        void Leave(string playerId)
        {
            foreach (Table t in tableList)
                for (int i = 0; i < 5; i++)
                    if (t.seats[i] == playerId)
                        t.seats[i] = "0";
        }

        Dictionary<string, object> Sit(Table table, string playerId)
        {
            Leave(playerId);
            table.seats[Array.IndexOf(table.seats, "0")] = playerId;
            return Seating(table);
        }

        static Dictionary<string, object> Seating(Table table)
        {
            Dictionary<string, object> reply = Code(400);
            reply["table_id"] = table.id;
            reply["no_of_player"] = table.seated.Count();
            reply["player_list"] = table.seats.ToArray();
            reply["wait_time"] = 5;
            return reply;
        }

        Dictionary<string, object> Answer(string action, NameValueCollection form)
        {
            Player player = Find(form["player_id"]);
            Table table = FindTable(form["table_id"]);
            Dictionary<string, object> reply = Code(400);
            switch (action)
            {
                case "Autho2":
                    string name = form["name"] ?? "";
                    if (name == "")
                        return Code(401);
                    player = players.Values.FirstOrDefault(p => p.name == name);
                    if (player != null)
                        reply = Code(403);
                    else
                        player = NewPlayer("guest" + ++guests, name);
                    reply["app_id"] = player.id;
                    reply["coins"] = player.coins;
                    return reply;
                case "assign_table":
                    if (player == null)
                        return Code(401);
                    Leave(player.id);
                    table = tableList.Find(t => t.type == form["table_type"] && t.seats.Contains("0")) ?? NewTable(form["table_type"], 10);
                    reply = Sit(table, player.id);
                    return table.seated.Count() > 1 ? reply : Sit(table, NewPlayer("vir" + ++virtuals, "Virtual").id);
                case "private_table":
                    if (player == null)
                        return Code(401);
                    return Sit(NewTable(form["table_type"], int.Parse(form["boot_amount"])), player.id);
                case "start_tounamint":
                    if (player == null)
                        return Code(401);
                    int fee = int.Parse(form["entry_fee"]);
                    if (player.coins < fee)
                        return Code(402);
                    player.coins -= fee;
                    return Sit(NewTable(form["table_type"], int.Parse(form["current_rs"])), player.id);
                case "add_in_private_table":
                    if (player == null || table == null || !table.seats.Contains("0"))
                        return Code(401);
                    reply = Sit(table, player.id);
                    reply["table_type"] = table.type;
                    reply["tag"] = table.seated.Count() >= 2 ? 2 : 1;
                    return reply;
                case "exit_from_game":
                    if (player == null)
                        return Code(401);
                    Leave(player.id);
                    reply["coins"] = player.coins;
                    return reply;
                case "distribute_card":
                case "variation":
                    if (table == null)
                        return Code(401);
                    List<int> cards = Enumerable.Range(1, 52).OrderBy(c => deck.Next()).ToList();
                    table.cards.Clear();
                    table.pot = table.boot * table.seated.Count();
                    foreach (string id in table.seated)
                    {
                        table.cards[id] = cards.Take(3).ToArray();
                        cards.RemoveRange(0, 3);
                    }
                    return reply;
                case "seen":
                    if (player == null || table == null || !table.cards.ContainsKey(player.id))
                        return Code(401);
                    for (int i = 0; i < 3; i++)
                        reply["card_" + (i + 1)] = table.cards[player.id][i];
                    return reply;
                case "chal":
                    if (table == null)
                        return Code(401);
                    table.pot += int.Parse(form["conis"]);
                    reply["table_value"] = table.pot;
                    return reply;
                case "check_next":
                    if (table == null)
                        return Code(401);
                    List<string> order = table.seated.ToList();
                    reply["current_chance"] = order[(order.IndexOf(form["prev_player"]) + 1) % order.Count];
                    reply["current_rs"] = table.boot;
                    reply["status"] = "Blind";
                    reply["last_chance"] = form["prev_player"];
                    reply["pack_status"] = "0";
                    reply["chall_amount"] = table.boot;
                    reply["table_value"] = table.pot;
                    return reply;
                case "get_player_coins":
                case "give_tip":
                case "cut_coins":
                case "add_coins":
                    if (player == null)
                        return Code(401);
                    int coins = int.Parse(form["amount"] ?? form["coins"] ?? "0");
                    if (action == "cut_coins" && player.coins < coins)
                        return Code(401);
                    player.coins += action == "add_coins" ? coins : action == "get_player_coins" ? 0 : -coins;
                    reply["coins"] = player.coins;
                    return reply;
                case "add_golds":
                case "get_gold":
                case "remove_gold":
                    if (player == null)
                        return Code(401);
                    int golds = int.Parse(form["golds"] ?? "0");
                    if (action == "remove_gold" && player.gold < golds)
                        return Code(401);
                    player.gold += action == "add_golds" ? golds : action == "get_gold" ? 0 : -golds;
                    reply["golds"] = player.gold;
                    return reply;
                case "pack":
                case "get_winner":
                case "slide_show":
                case "accept_slide_show":
                case "select_variation":
                case "next_chance_variation":
                case "invite_frnd":
                case "send_one_messaage":
                case "send_all_messaage":
                case "send_one_gift":
                case "send_all_gift":
                    return reply;
                default:
                    return Code(404);
            }
        }
    }
}
