/*
 * Builds a fixed graph of named waypoints with 2D positions and answers route and position queries
 * over it through one lazily created instance. The first GetSingleton call runs the private
 * constructor. The constructor creates the Dijkstra_PathFind.Path_Solve solver and lets InitMap
 * fill m_Map with points and register each WayNode and its edges on that solver. It then hands
 * m_Map to the solver and calls BuildEdgeAll. GetPath passes two IDs to the solver's Find and
 * returns the node list it gets back, reversed into an array. GetPos looks up an ID's stored point
 * and converts it with Common.ScreenToOrtho, so m_Map is shared by GetPos and the solver.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds one graph for the whole program. Both fields are public, so outside code can read or
/// replace the solver and the map after construction, and editing m_Map's entries changes what
/// GetPos returns.
/// </summary>
public class TestPath_new
{
    /// <summary>
    /// Solver that receives every WayNode built in InitMap; GetPath forwards each route query to
    /// it.
    /// </summary>
    public Dijkstra_PathFind.Path_Solve pathFind;
    /// <summary>
    /// Maps each waypoint ID to its stored point. A, B and C group values already include the nHei
    /// offset, and GetPos converts a value with Common.ScreenToOrtho on every lookup instead of
    /// storing converted points.
    /// </summary>
    public Dictionary<string, Vector2> m_Map;

    /// <summary>
    /// Private, so GetSingleton is the only way to build an instance; the steps below must run in
    /// this order.
    /// </summary>
    private TestPath_new()
    {
        // Must come first: InitMap calls pathFind.AddNode, which would throw a
        // NullReferenceException if pathFind were still null.
        pathFind = new Dijkstra_PathFind.Path_Solve();

        // InitMap creates a fresh m_Map dictionary, so the solver can only be given the map after
        // this call; assigning it earlier would hand over null, the field's default.
        InitMap();

        pathFind.Map = m_Map;

        // Runs last, once the solver holds both the WayNodes with their edge lists and the
        // coordinate map.
        pathFind.BuildEdgeAll();
    }

    /// <summary>
    /// Starts null, is set on the first GetSingleton call and is then kept for the rest of the run.
    /// </summary>
    static private TestPath_new m_pInstance = null;
    /// <summary>
    /// The first call pays for building the whole graph; every later call returns the same object,
    /// so all callers share one solver and one m_Map.
    /// </summary>
    static public TestPath_new GetSingleton()
    {
        if (m_pInstance == null)
        {
            m_pInstance = new TestPath_new();
        }

        return m_pInstance;
    }

    //获得路径
    //返回的路径为0~N
    public bool GetPath(string from, string to, ref string[] wayList)
    {
        // Find fills this through its ref parameter; it stays null unless Find assigns it.
        List<string> wayToTarget = null;
        bool ret = pathFind.Find(from, to, ref wayToTarget);
        // On failure a warning naming both IDs is logged and wayList is left exactly as the caller
        // passed it, so callers should check the return value before reading the array.
        if (!ret)
        {
            Debug.LogWarning("Find Path Failed   from   " + from + "  to  " + to);
            return false;
        }

        // A new array replaces whatever wayList held, sized to the solver's list.
        wayList = new string[wayToTarget.Count];
        // Reverses the order: element i comes from position Count - 1 - i. For a list [Z, Y, X]
        // with Count 3, index 0 takes position 2 (X), index 1 takes 1 (Y) and index 2 takes 0 (Z),
        // giving [X, Y, Z].
        for (int index = 0; index < wayToTarget.Count; index++)
            wayList[index] = wayToTarget[wayToTarget.Count - 1 - index];
        return true;
    }

    //获得ID位置
    public Vector2 GetPos(string posID)
    {
        // A known ID returns its stored point passed through Common.ScreenToOrtho, e.g. AG1's
        // stored (893, 224). An unknown ID returns (0, 0) and logs nothing, so that value alone
        // does not show whether the lookup succeeded.
        if (m_Map.ContainsKey(posID))
            return Common.ScreenToOrtho(m_Map[posID]);
        return new Vector2(0.0f, 0.0f);
    }

    //初始化连接点
    public void InitMap()
    {
        // Each call builds a new dictionary, which the constructor then assigns to pathFind.Map.
        // If InitMap ran again later, pathFind.Map would still point at the previous dictionary
        // until reassigned, and every WayNode would be passed to AddNode a second time.
        m_Map = new Dictionary<string, Vector2>();

        // nHei is added to the y value of every A, B and C group point but not to the D to G
        // points. For example AG1 is stored as (893, 204 + 20) = (893, 224), while DR1 stays at
        // (194, 398).
        int nHei = 20;
        //AG
        m_Map.Add("AG1", new Vector2(893, 204 + nHei));
        m_Map.Add("AG2", new Vector2(826, 204 + nHei));
        m_Map.Add("AG3", new Vector2(759, 204 + nHei));
        m_Map.Add("AG4", new Vector2(694, 204 + nHei));
        m_Map.Add("AG5", new Vector2(665, 201 + nHei));
        m_Map.Add("AB1", new Vector2(990, 211 + nHei));
        m_Map.Add("AB2", new Vector2(665, 245 + nHei));

        //BR
        m_Map.Add("BR1", new Vector2(467, 208 + nHei));
        m_Map.Add("BR2", new Vector2(350, 208 + nHei));
        //BG
        m_Map.Add("BG1", new Vector2(521, 208 + nHei));
        m_Map.Add("BG2", new Vector2(404, 208 + nHei));
        //BB
        m_Map.Add("BB1", new Vector2(522, 245 + nHei));
        m_Map.Add("BB2", new Vector2(466, 245 + nHei));
        m_Map.Add("BB3", new Vector2(352, 245 + nHei));
        m_Map.Add("BB4", new Vector2(352, 288 + nHei));

        //CR
        m_Map.Add("CR1", new Vector2(230, 239 + nHei));
        m_Map.Add("CR2", new Vector2(129, 239 + nHei));
        m_Map.Add("CR3", new Vector2(28, 239 + nHei));
        //CG
        m_Map.Add("CG1", new Vector2(288, 204 + nHei));
        m_Map.Add("CG2", new Vector2(181, 204 + nHei));
        m_Map.Add("CG3", new Vector2(74, 204 + nHei));
        //CB
        m_Map.Add("CB1", new Vector2(214, 288 + nHei));
        m_Map.Add("CB2", new Vector2(121, 288 + nHei));
        m_Map.Add("CB3", new Vector2(20, 288 + nHei));

        //DR
        m_Map.Add("DR1", new Vector2(194, 398));
        m_Map.Add("DR2", new Vector2(29, 398));
        //DG
        m_Map.Add("DG1", new Vector2(281, 398));
        m_Map.Add("DG2", new Vector2(126, 398));
        //DB
        m_Map.Add("DB1", new Vector2(350, 441));
        m_Map.Add("DB2", new Vector2(186, 441));
        m_Map.Add("DB3", new Vector2(24, 441));

        //ER
        m_Map.Add("ER1", new Vector2(204, 555));
        m_Map.Add("ER2", new Vector2(37, 555));
        //EG
        m_Map.Add("EG1", new Vector2(290, 535));
        m_Map.Add("EG2", new Vector2(111, 535));
        //EB
        m_Map.Add("EB1", new Vector2(274, 616));
        m_Map.Add("EB2", new Vector2(188, 616));
        m_Map.Add("EB3", new Vector2(21, 616));

        //FR
        m_Map.Add("FR1", new Vector2(540, 355));
        m_Map.Add("FR2", new Vector2(409, 355));
        //FG
        m_Map.Add("FG1", new Vector2(606, 350));
        m_Map.Add("FG2", new Vector2(475, 350));
        //FB
        m_Map.Add("FB1", new Vector2(579, 488));
        m_Map.Add("FB2", new Vector2(529, 488));
        m_Map.Add("FB3", new Vector2(397, 488));
        m_Map.Add("FB4", new Vector2(653, 355));

        //GG
        m_Map.Add("GG1", new Vector2(816, 507));
        m_Map.Add("GG2", new Vector2(764, 507));
        m_Map.Add("GG3", new Vector2(707, 507));
        m_Map.Add("GG4", new Vector2(657, 507));
        //GB
        m_Map.Add("GB1", new Vector2(827, 626));
        m_Map.Add("GB2", new Vector2(707, 626));
        m_Map.Add("GB3", new Vector2(583, 604));
        m_Map.Add("GB4", new Vector2(656, 467));
        m_Map.Add("GB5", new Vector2(952, 476));

        //初始化连线
        //AG
        Dijkstra_PathFind.WayNode w = new Dijkstra_PathFind.WayNode("AG1");
        // w and e are reassigned for each node and edge below, so every block must create its own
        // WayNode before adding edges to w.EdgeList.
        pathFind.AddNode(w);
        Dijkstra_PathFind.Edge e = new Dijkstra_PathFind.Edge("AG1", "AB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AG1", "AG5");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("AG2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("AG2", "AB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AG2", "AG5");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("AG3");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("AG3", "AB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AG3", "AG5");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("AG4");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("AG4", "AB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AG4", "AG5");
        w.EdgeList.Add(e);

        // AG5 links to AG1 through AG4, AB1 and AB2, making it the step between the upper A points
        // and AB2. One route from AG1 to BB1, for example, is AG1, AG5, AB2, BB1.
        w = new Dijkstra_PathFind.WayNode("AG5");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("AG5", "AG1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AG5", "AG2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AG5", "AG3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AG5", "AG4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AG5", "AB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AG5", "AB1");
        w.EdgeList.Add(e);

        // AB1 connects only back to AG1 through AG5, so it is a hub inside the A group that never
        // leads out of it.
        w = new Dijkstra_PathFind.WayNode("AB1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("AB1", "AG1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AB1", "AG2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AB1", "AG3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AB1", "AG4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AB1", "AG5");
        w.EdgeList.Add(e);

        // AB2 is the only A-group node with edges to other groups, BB1, GB4 and FB4. Any route out
        // of the A group passes through it.
        w = new Dijkstra_PathFind.WayNode("AB2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("AB2", "AG5");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AB2", "BB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AB2", "GB4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("AB2", "FB4");
        w.EdgeList.Add(e);

        //BR
        w = new Dijkstra_PathFind.WayNode("BR1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("BR1", "BB2");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("BR2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("BR2", "BB3");
        w.EdgeList.Add(e);

        //BG
        w = new Dijkstra_PathFind.WayNode("BG1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("BG1", "BB1");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("BG2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("BG2", "BB2");
        w.EdgeList.Add(e);

        //BB
        w = new Dijkstra_PathFind.WayNode("BB1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("BB1", "AB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB1", "BG1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB1", "BB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB1", "FR1");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("BB2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("BB2", "BB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB2", "BR1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB2", "BB3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB2", "BG2");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("BB3");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("BB3", "BB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB3", "CG1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB3", "BB4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB3", "BR2");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("BB4");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("BB4", "FR2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB4", "BB3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB4", "CB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("BB4", "DB1");
        w.EdgeList.Add(e);

        //CR
        w = new Dijkstra_PathFind.WayNode("CR1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("CR1", "CB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("CR1", "CG2");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("CR2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("CR2", "CB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("CR2", "CG3");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("CR3");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("CR3", "CB3");
        w.EdgeList.Add(e);

        //CG
        w = new Dijkstra_PathFind.WayNode("CG1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("CG1", "BB3");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("CG2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("CG2", "CR1");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("CG3");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("CG3", "CR2");
        w.EdgeList.Add(e);

        //CB
        w = new Dijkstra_PathFind.WayNode("CB1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("CB1", "BB4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("CB1", "CR1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("CB1", "CB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("CB1", "DR1");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("CB2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("CB2", "CB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("CB2", "CR2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("CB2", "CB3");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("CB3");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("CB3", "CB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("CB3", "CR3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("CB3", "DR2");
        w.EdgeList.Add(e);

        //DR
        w = new Dijkstra_PathFind.WayNode("DR1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("DR1", "DB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DR1", "CB1");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("DR2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("DR2", "CB3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DR2", "DB3");
        w.EdgeList.Add(e);

        //DG
        w = new Dijkstra_PathFind.WayNode("DG1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("DG1", "DB1");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("DG2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("DG2", "DB2");
        w.EdgeList.Add(e);

        //DB
        w = new Dijkstra_PathFind.WayNode("DB1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("DB1", "FB3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DB1", "FR2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DB1", "BB4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DB1", "DB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DB1", "DG1");
        w.EdgeList.Add(e);

        // DB2 and DB3 lead on to ER1 and ER2, the only D points with edges into the E side.
        w = new Dijkstra_PathFind.WayNode("DB2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("DB2", "DB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DB2", "DR1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DB2", "DB3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DB2", "DG2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DB2", "ER1");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("DB3");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("DB3", "DB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DB3", "DR2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("DB3", "ER2");
        w.EdgeList.Add(e);

        //ER
        w = new Dijkstra_PathFind.WayNode("ER1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("ER1", "EB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("ER1", "DB2");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("ER2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("ER2", "EB3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("ER2", "DB3");
        w.EdgeList.Add(e);

        //EG
        w = new Dijkstra_PathFind.WayNode("EG1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("EG1", "FB3");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("EG2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("EG2", "EB2");
        w.EdgeList.Add(e);

        //EB
        w = new Dijkstra_PathFind.WayNode("EB1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("EB1", "FB3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("EB1", "EB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("EB1", "GB3");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("EB2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("EB2", "EB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("EB2", "EG2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("EB2", "EB3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("EB2", "ER1");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("EB3");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("EB3", "EB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("EB3", "ER2");
        w.EdgeList.Add(e);

        //FR
        w = new Dijkstra_PathFind.WayNode("FR1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("FR1", "FB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FR1", "BB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FR1", "FG2");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("FR2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("FR2", "BB4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FR2", "FB3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FR2", "DB1");
        w.EdgeList.Add(e);

        //FG
        w = new Dijkstra_PathFind.WayNode("FG1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("FG1", "FB4");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("FG2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("FG2", "FR1");
        w.EdgeList.Add(e);

        //FB
        w = new Dijkstra_PathFind.WayNode("FB1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("FB1", "GB4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB1", "FB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB1", "GB3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB1", "GG4");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("FB2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("FB2", "FB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB2", "FR1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB2", "FB3");
        w.EdgeList.Add(e);

        // FB3 joins the F chain to DB1, EB1 and EG1, so routes between the F group and the D and E
        // groups can pass through it.
        w = new Dijkstra_PathFind.WayNode("FB3");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("FB3", "FB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB3", "FR2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB3", "DB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB3", "EB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB3", "EG1");
        w.EdgeList.Add(e);

        // FB4 has no edge to FB1, FB2 or FB3; it connects only FG1, AB2 and GB4.
        w = new Dijkstra_PathFind.WayNode("FB4");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("FB4", "FG1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB4", "AB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("FB4", "GB4");
        w.EdgeList.Add(e);

        //GG
        w = new Dijkstra_PathFind.WayNode("GG1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("GG1", "GB5");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GG1", "GG2");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("GG2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("GG2", "GG1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GG2", "GG3");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("GG3");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("GG3", "GG2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GG3", "GG4");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("GG4");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("GG4", "GG3");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GG4", "GB4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GG4", "FB1");
        w.EdgeList.Add(e);

        //GB
        w = new Dijkstra_PathFind.WayNode("GB1");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("GB1", "GB2");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("GB2");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("GB2", "GB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GB2", "GB3");
        w.EdgeList.Add(e);

        w = new Dijkstra_PathFind.WayNode("GB3");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("GB3", "GB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GB3", "FB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GB3", "EB1");
        w.EdgeList.Add(e);

        // GB4 joins the G group to AB2, FB1, FB4 and GG4. GB5 closes a loop back to GG1.
        w = new Dijkstra_PathFind.WayNode("GB4");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("GB4", "GB5");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GB4", "AB2");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GB4", "FB1");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GB4", "GG4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GB4", "FB4");
        w.EdgeList.Add(e);

        // Last node of the graph. After InitMap returns, the constructor passes m_Map to the
        // solver and calls BuildEdgeAll.
        w = new Dijkstra_PathFind.WayNode("GB5");
        pathFind.AddNode(w);
        e = new Dijkstra_PathFind.Edge("GB5", "GB4");
        w.EdgeList.Add(e);
        e = new Dijkstra_PathFind.Edge("GB5", "GG1");
        w.EdgeList.Add(e);
    }
}
