using Xunit;

// 测试类依次执行：处理者和 003 客户端有静态状态（服务器地址、密码参数），Mono 下并行加载本机库也不稳定
[assembly: CollectionBehavior(DisableTestParallelization = true)]
