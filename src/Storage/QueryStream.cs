/*
 * Collects Query objects on a stack and hands them out wrapped in QueryObject; Lock reverses the
 * stack so that later pops return queries in the order they were pushed.
 */
namespace Project_habSock3t.Storage
{
    using global::System;
    using global::System.Collections.Generic;

    struct QueryStream : IDisposable
    {
        public Stack<Query> Querys;

        public void Push(Query Query)
        {
            // The stack is created lazily on the first push.
            if (this.Querys == null)
            {
                this.Querys = new Stack<Query>();
            }

            this.Querys.Push(Query);
        }

        public QueryObject Pop()
        {
            QueryObject Obj = new QueryObject();
            Obj.Push(this.Querys.Pop());

            return Obj;
        }

        public void Pop(out object Output)
        {
            QueryObject.Push(this.Querys.Pop(), out Output);
        }

        public void Lock()
        {
            // Enumerating a Stack goes from top to bottom, so pushed A, B, C are copied as C, B, A
            // and A ends on top; as a struct, only this instance sees the new stack.
            Stack<Query> buffer = new Stack<Query>();
            foreach (Query Item in this.Querys)
            {
                buffer.Push(Item);
            }

            this.Querys = buffer;
        }

        public void Dispose()
        {
            foreach (Query Item in this.Querys)
            {
                Item.Dispose();
            }

            this.Querys = null;
        }
    }
}
