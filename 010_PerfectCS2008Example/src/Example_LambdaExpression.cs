/*
 * Wraps an array of Node in a Nodes collection and finds a node by name. The match delegate is a
 * lambda that skips null nodes and compares Name with the key using ==.
 */
namespace PerfectCS2008.Example
{
    // ラムダ式の使用例
    internal class Example_LambdaExpression
    {
        private Nodes m_nodes;

        public Example_LambdaExpression(Node[] nodes)
        {
            m_nodes = new Nodes(nodes);
        }

        // "ラムダ式" で定義したデリゲート
        private Nodes.MatchNodeHandler m_matchNodeHandler = new Nodes.MatchNodeHandler((Node node, string key) => node != null && node.Name == key);

        public Node Find(string name)
        {
            // デリゲートを Find メソッドに渡す
            return m_nodes.Find(m_matchNodeHandler, name);
        }
    }
}
